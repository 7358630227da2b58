/*
 * Merges the selected peaks of each chromatogram into one peak and redoes hit assignment and
 * lineup for the results. Peaks are grouped by chromatogram and sorted by StartX. A group made
 * only of deconvoluted peaks goes through Peak.Merge; any other group is manually integrated from
 * its earliest start to its latest end. After each group the chromatogram's neighbour links and
 * its sample's correlations are refreshed. At the end the batch is relined and recoloured, and its
 * selection is set to the new peaks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lanraren.Utils;
using MoreLinq;

namespace SearchReview
{
    public class PeakMergeService
    {
        public static void MergeSelectedPeaks(Form currentForm, List<Peak> selectedPeaks)
        {
            using (new HourGlass())
            {
                // The reload check runs first, even when the selection yields nothing to merge.
                SpectrumSearch.ReloadLibrariesIfNeeded();
                var chromatograms = selectedPeaks.Select(p => p.Chromatogram).Distinct().ToArray();
                var list = new List<Peak>();
                foreach (var chromatogram in chromatograms)
                {
                    if (chromatogram != null)
                    {
                        var peaks = selectedPeaks
                            .Where(p => p.Chromatogram == chromatogram)
                            .OrderBy(p => p.StartX).ToArray();
                        if (peaks.Any() && peaks.All(p => p.Deconvoluted))
                        {
                            var mergedPeak = Peak.Merge(peaks);
                            if (mergedPeak != null)
                            {
                                Analyzer.FindHits(mergedPeak);
                                mergedPeak.AcceptHit(mergedPeak.FindBestHit());
                                list.Add(mergedPeak);
                            }
                        }
                        else
                        {
                            // Example: peaks spanning 1.0–1.2 and 1.1–1.5 are integrated from 1.0,
                            // using the first peak's start baseline, to 1.5, using the last-ending
                            // peak's end baseline. If the earliest-starting peak also ends last,
                            // as with a single peak, the group is skipped. In that case continue
                            // also skips the rereference and correlation steps below.
                            var peakStart = peaks.FirstOrDefault();
                            var peakEnd = peaks.OrderByDescending(p => p.EndX).FirstOrDefault();
                            if (peakStart == peakEnd || peakStart == null || peakEnd == null) continue;
                            var mergedPeak = chromatogram.ManualIntegrate(peakStart.StartX, peakStart.StartBl, peakEnd.EndX, peakEnd.EndBl);
                            list.Add(mergedPeak);
                            // Spectra are extracted and hits searched only for TIC chromatograms;
                            // for other types only the integrated peak is added.
                            if (chromatogram.ChromatogramType == ChromatogramType.Tic)
                            {
                                var analyzer = new Analyzer(chromatogram.Sample);
                                analyzer.ExtractSpectraByMethod(mergedPeak);
                                Analyzer.FindHits(mergedPeak);
                                mergedPeak.AcceptHit(mergedPeak.FindBestHit());
                            }
                        }
                        chromatogram.RereferencePreviousAndNext();
                        chromatogram.Sample.CorrelatePeaks();
                    }
                }
                if (list.Count < 1) return;
                // The batch is taken from the first merged peak only.
                var batch = list.First().Batch;

                Analyzer.ReduceDuplicateLibEntries(batch);
                list.ForEach(p => p.SetRequireLineup());
                Liner.Execute(currentForm, batch);
                batch.RecalculateLineupColor();
                batch.PeakList.Current = list.First();
                batch.PeakList.SetSelection(list);
            }
        }
    }
}
