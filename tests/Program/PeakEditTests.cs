/*
 * Tests correlation editing, peak merging and appending to an editable library on the demo batch
 * by calling the program's services directly, with no window open except for one idle tick. Tests
 * that change peaks or correlates start from DemoBatch.Fresh, and the read-only test uses
 * DemoBatch.Get. The Peak helper finds one peak by sample file name, chromatogram type and
 * retention time. The WinForms collection keeps these tests from running in parallel with the
 * other window tests that share the same settings.
 */
using System.IO;
using System.Linq;
using SearchReview;
using Xunit;

namespace Tests.Program
{
    [Collection("WinForms")]
    public class PeakEditTests
    {
        /// <summary>
        /// Calling the empty ProgramFolder.Use runs its static constructor the first time, so the
        /// temporary working and user data folders are in place before any settings are read.
        /// </summary>
        public PeakEditTests() => ProgramFolder.Use();

        /// <summary>
        /// Single throws when no peak or more than one peak matches, so every lookup also checks
        /// that the RT identifies exactly one peak; the 0.005 window lets 4.813 match a stored RT
        /// that only rounds to it.
        /// </summary>
        private static Peak Peak(Batch batch, string sample, ChromatogramType type, double rt) =>
            batch.PeakList.Single(p => p.Chromatogram.Sample.FileNameWithoutExtension == sample && p.ChromatogramType == type && System.Math.Abs(p.Rt - rt) < 0.005);

        [Fact]
        public void ManualCorrelationBreakAndReset()
        {
            var batch = DemoBatch.Fresh();
            var xylene = Peak(batch, "Sample01", ChromatogramType.Tic, 4.813);
            var xyleneFid = Peak(batch, "Sample01", ChromatogramType.Fid, 4.833);
            // ToArray keeps a copy of the automatic correlate's members before any edit, so the
            // final reset can be compared with it.
            var automatic = xylene.Correlate.Peaks.ToArray();
            batch.PeakList.SetSelection(xylene, xyleneFid);
            // ManualCorrelate acts on the peak list's selection, so SetSelection must come first;
            // the TIC and FID peaks then share one correlate marked manual.
            CorrelateService.ManualCorrelate(null, batch);
            Assert.Same(xylene.Correlate, xyleneFid.Correlate);
            Assert.True(xylene.Correlate.IsManual);
            // Correlating again keeps the manual pair and ethylbenzene's own.
            Assert.Same(Peak(batch, "Sample01", ChromatogramType.Tic, 4.688).Correlate, Peak(batch, "Sample01", ChromatogramType.Fid, 4.709).Correlate);

            batch.PeakList.SetSelection(xylene);
            // Breaking with only xylene selected leaves it alone in its own correlate, which still
            // counts as manual, so a later automatic pass would not regroup it.
            CorrelateService.BreakCorrelation(null, batch);
            Assert.Equal(new[] { xylene }, xylene.Correlate.Peaks);
            Assert.True(xylene.Correlate.IsManual);

            batch.PeakList.SetSelection(xylene, xyleneFid);
            // Resetting both peaks clears the manual flag and lets automatic correlation regroup
            // them; ordering both sides by RT makes the comparison independent of list order.
            CorrelateService.ResetManualCorrelation(null, batch);
            Assert.False(xylene.Correlate.IsManual);
            Assert.Equal(automatic.OrderBy(p => p.Rt), xylene.Correlate.Peaks.OrderBy(p => p.Rt));
        }

        [Fact]
        public void TicPeaksAtAValleyTakeTheFidPeakWithTheNearestApex()
        {
            var batch = DemoBatch.Get();
            // FID 4.709 and 4.833 meet at 4.770, inside the RT margin of both TIC peaks.
            Assert.Same(Peak(batch, "Sample01", ChromatogramType.Tic, 4.688).Correlate, Peak(batch, "Sample01", ChromatogramType.Fid, 4.709).Correlate);
            Assert.Same(Peak(batch, "Sample01", ChromatogramType.Tic, 4.813).Correlate, Peak(batch, "Sample01", ChromatogramType.Fid, 4.833).Correlate);
        }

        [Fact]
        public void AfterAMergeTheMainWindowReportsOnePeakPerCorrelate()
        {
            var batch = DemoBatch.Fresh();
            // The 4.6 to 4.9 min window holds Sample01's two TIC peaks, at 4.688 and 4.813.
            var pair = batch.PeakList.Where(p => p.Chromatogram.Sample.FileNameWithoutExtension == "Sample01" && p.ChromatogramType == ChromatogramType.Tic && p.Rt > 4.6 && p.Rt < 4.9).ToList();
            using (var form = new FormSample(batch))
            {
                PeakMergeService.MergeSelectedPeaks(null, pair);
                // ReviewTests.Call invokes the private idle handler by reflection, as the timer
                // would, so the main window can recompute what it reports after the merge.
                ReviewTests.Call(form, "timerIdle_Tick", form, System.EventArgs.Empty);
            }
            // Correlates left with no peaks after the merge are skipped, and each remaining one
            // must have exactly one peak marked Report.
            Assert.All(batch.CorrelateList.Where(c => c.Peaks.Any()), c => Assert.Single(c.Peaks, p => p.ReportCalculation == ReportCalculation.Report));
        }

        [Fact]
        public void MergingPeaksSelectedInTwoSamplesMergesEachSamplesOwn()
        {
            var batch = DemoBatch.Fresh();
            var selected = new[] { "Sample01", "Sample02" }.SelectMany(s => batch.PeakList.Where(p =>
                p.Chromatogram.Sample.FileNameWithoutExtension == s && p.ChromatogramType == ChromatogramType.Tic && p.Rt > 4.6 && p.Rt < 4.9)).ToList();
            // Two TIC peaks per sample fall in the window, so four peaks from two samples are
            // selected.
            Assert.Equal(4, selected.Count);
            PeakMergeService.MergeSelectedPeaks(null, selected);
            foreach (var sample in new[] { "Sample01", "Sample02" })
            {
                var own = selected.Where(p => p.Chromatogram.Sample.FileNameWithoutExtension == sample).ToArray();
                var merged = batch.PeakList.Single(p => p.Chromatogram.Sample.FileNameWithoutExtension == sample && p.ChromatogramType == ChromatogramType.Tic && p.Rt > 4.6 && p.Rt < 4.9);
                // The merged peak must run from the earliest start to the latest end of that
                // sample's own selected peaks, to three decimals. No peak from the other sample
                // may widen it.
                Assert.Equal(own.Min(p => p.StartX), merged.StartX, 3);
                Assert.Equal(own.Max(p => p.EndX), merged.EndX, 3);
            }
        }

        [Fact]
        public void PeaksAppendedToAnEditableLibraryAreFoundByALaterSearch()
        {
            var batch = DemoBatch.Fresh();
            // A GUID in the name keeps the library file unique, because the settings folder is
            // shared by every test in the process.
            var file = Path.Combine(ProgramFolder.Root, "user-" + System.Guid.NewGuid().ToString("N") + ".xml");
            var list = LibraryDefinitionList.FromFile();
            var library = list.AddNewItem();
            library.FileName = file;
            library.LibraryFileType = LibraryFileType.Xml;
            library.AllowEdit = true;
            list.WriteToFile();
            // The definitions are written first and the cache is then refreshed, so the later
            // search sees the new library.
            LibraryDefinitionList.RefreshCache();

            var styrene = Peak(batch, "Sample01", ChromatogramType.Tic, 5.164);
            AppendLibrary.Append(file, new[] { styrene });
            // The appended spectrum is styrene's own, so the search must find it in the new file
            // with a match of 100.
            Analyzer.FindHits(styrene);
            var hit = styrene.Hits.Single(h => h.LibraryFileName == file);
            Assert.Equal("Styrene", hit.CompoundName);
            Assert.Equal(100, hit.Match);
        }
    }
}
