/*
 * Applies one of three manual regroupings to the peaks selected in the batch. It can split each
 * selected peak's whole correlate into single-peak correlates, detach each selected peak into its
 * own manual correlate, or merge all selected peaks into one manual correlate. Each method then
 * runs the same steps in order: CorrelatePeaks on every sample, a new lineup for each selected
 * peak, and Liner.Execute on the form. An empty selection returns before anything changes.
 */
using System.Linq;
using System.Windows.Forms;
using MoreLinq;

namespace SearchReview
{
    public class CorrelateService
    {

        public static void ResetManualCorrelation(Form form, Batch batch)
        {
            var peaks = batch.PeakList.Selection.ToArray();
            if (peaks.FirstOrDefault() == null) return;

            var correlates = peaks.Select(p => p.Correlate).Distinct().ToList();
            foreach (var correlate in correlates)
            {
                // Every peak of the correlate is reassigned, not just the selected ones; ToList
                // iterates a snapshot, so changes to Peaks during the loop do not break
                // enumeration. These correlates are not flagged manual.
                correlate.Peaks.ToList().ForEach(p =>
                {
                    correlate.Sample.NewCorrelate(p);
                });
            }

            batch.SampleList.ForEach(s => s.CorrelatePeaks());

            // Grouping by lineup only orders the calls; every selected peak still gets one
            // NewLineup.
            peaks.GroupBy(p => p.Lineup).ForEach(i =>
            {
                i.ForEach(p => batch.NewLineup(p));
            });

            Liner.Execute(form, batch);
        }

        public static void BreakCorrelation(Form form, Batch batch)
        {
            var peaks = batch.PeakList.Selection.ToArray();
            if (peaks.FirstOrDefault() == null) return;

            foreach (var peak in peaks)
            {
                var correlate = peak.Chromatogram.Sample.NewCorrelate(peak);
                correlate.IsManual = true;
            }

            batch.SampleList.ForEach(s => s.CorrelatePeaks());

            peaks.GroupBy(p => p.Lineup).ForEach(i =>
            {
                i.ForEach(p => batch.NewLineup(p));
            });

            Liner.Execute(form, batch);
        }

        public static void ManualCorrelate(Form form, Batch batch)
        {
            var peaks = batch.PeakList.Selection.ToArray();
            var primaryPeak = peaks.FirstOrDefault();
            if (primaryPeak == null) return;

            // The first selected peak seeds the merged correlate; the other peaks are moved from
            // their old correlate, which is deleted once it is empty.
            var correlate = primaryPeak.Chromatogram.Sample.NewCorrelate(primaryPeak);
            correlate.IsManual = true;

            foreach (var peak in peaks)
            {
                if (peak == primaryPeak) continue;

                peak.Correlate.Peaks.Remove(peak);
                correlate.Peaks.Add(peak);

                // peak.Correlate still refers to the old correlate here; it is reassigned only
                // after the emptiness check.
                if (peak.Correlate.Peaks.Count == 0)
                    peak.Correlate.Delete();

                peak.Correlate = correlate;
            }

            batch.SampleList.ForEach(s => s.CorrelatePeaks());

            peaks.GroupBy(p => p.Lineup).ForEach(i =>
            {
                i.ForEach(p => batch.NewLineup(p));
            });

            Liner.Execute(form, batch);
        }
    }
}
