/*
 * PeakList holds a batch's peaks, copies the current selection into each peak's Selected flag and
 * back, and deletes peaks along with everything that refers to them. RemovePeaks unlinks the peaks
 * from correlates, chromatograms and lineups, and drops any correlates and lineups left empty. It
 * then removes the peaks' spectra and hits, prunes library entries that no remaining hit uses, and
 * finally removes the peaks together with any already flagged Deleted.
 */
using MoreLinq;
using System.Linq;

namespace SearchReview
{
    public class PeakList : ItemList<Peak>
    {
        public PeakList(Batch batch) : base(batch) { }

        internal Peak NewPeak() { return new Peak(this); }

        /// <summary>
        /// The selection is replaced only when at least one peak is flagged, so with no flags the
        /// current selection stays as it is.
        /// </summary>
        public void RestoreSelection() { var selection = this.Where(p => p.Selected).ToArray(); if (selection.Any()) SetSelection(selection); }

        /// <summary>
        /// Every flag is cleared first, so peaks deselected since the last store lose their flag.
        /// </summary>
        public void StoreSelection() { this.Where(p => p != null).ForEach(p => p.Selected = false); this.Selection.Where(p => p != null).ForEach(p => p.Selected = true); }

        public void RemovePeaks(Peak[] peaks)
        {
            peaks.ForEach(p => p.SetRequireLineup());
            peaks.ForEach(p => p.Correlate.Peaks.Remove(p)); // typically from 1 duplicate correlate
            // Any correlate in the batch with no peaks is removed, not only those the given peaks
            // belonged to.
            var correlateRemove = Batch.CorrelateList.Where(c => c.Peaks.Count == 0).ToArray();
            Batch.CorrelateList.RemoveItems(correlateRemove); // typically from 1 duplicate correlate
            correlateRemove.Select(c => c.Sample).Distinct().ForEach(s => s.Correlates.RemoveAll(c=> c.Peaks.Count==0));
            // Each peak's neighbours are joined to each other before the peak leaves its
            // chromatogram's list, which keeps the chain unbroken.
            peaks.Select(p => p.Chromatogram).Distinct().ToArray().ForEach(c => peaks.Where(p => p.Chromatogram == c).ToArray().ForEach(p => { if (p.PreviousOnChromatogram != null) p.PreviousOnChromatogram.NextOnChromatogram = p.NextOnChromatogram; if (p.NextOnChromatogram != null) p.NextOnChromatogram.PreviousOnChromatogram = p.PreviousOnChromatogram; c.Peaks.Remove(p); }));
            peaks.Where(p => p.Lineup.AcceptedPeak == p).ToArray().ForEach(p => p.Lineup.AcceptedPeak = null); // reset accepted peaks just in case...
            peaks.ForEach(p => p.Lineup.Peaks.Remove(p));
            var lineupsRemove = Batch.LineupList.Where(l => l.Peaks.Count == 0).ToArray();
            Batch.LineupList.RemoveItems(lineupsRemove); // typically from 1 duplicate lineup
            peaks.Select(p => p.Lineup).Where(l => l.PeakFidCount > 0).Distinct().ToArray().ForEach(l => l.CalculatePeakTotals()); // recalculate only when they'll be shown
            var spectraRemove = peaks.Select(p => p.Spectrum).Union(peaks.Select(p => p.BackgroundSpectrum)).Union(peaks.Select(p => p.PeakSpectrum)).Where(s => s != null).ToArray();
            Batch.SpectrumList.RemoveItems(spectraRemove); // typically from a single peak pair
            var hitsRemove = peaks.SelectMany(p => p.Hits).Union(peaks.Select(p => p.AcceptedHit).Where(h => h != null)).ToArray();
            // Reference counts are rebuilt from the hits that remain after removal, so entries
            // that no surviving hit uses reach zero and are dropped.
            Batch.LibEntryList.ForEach(l => l.RefCount = 0);
            Batch.HitList.RemoveItems(hitsRemove);
            Batch.HitList.ForEach(h => h.LibEntry.RefCount++);
            Batch.LibEntryList.RemoveAll(l => l.RefCount == 0);
            Batch.PeakList.RemoveItems(peaks.Union(Batch.PeakList.Where(p => p.Deleted)));
        }
    }
}
