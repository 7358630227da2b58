/*
 * Drives batch saving, reopening and undo through FormSample, calling its private handlers by
 * reflection. Closing the form on an unsaved batch is expected to write a 7-Zip .srb file with an
 * .sri beside it. That file reopens with the same samples, peak names and FID amounts. A write
 * with 7-Zip storage off gives a zip file instead. Idle-timer ticks record undo snapshots, and the
 * undo handler restores removed peaks.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SearchReview;
using Xunit;

namespace Tests.Program
{
    [Collection("WinForms")]
    public class BatchFileTests
    {
        public BatchFileTests() => ProgramFolder.Use();

        /// <summary>
        /// GetMethod returns null for a wrong name, so Invoke then throws a NullReferenceException.
        /// An exception inside the handler arrives wrapped in a TargetInvocationException.
        /// </summary>
        private static void Call(FormSample form, string method, params object[] args) =>
            typeof(FormSample).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);

        private static Batch Open(string file)
        {
            var batch = new Batch();
            using (var form = new FormSample(batch))
            {
                form.Show();
                Call(form, "OpenBatch", file);
                form.Close();
            }
            return batch;
        }

        [Fact]
        public void BatchIsSavedOnCloseAndOpensWithSevenZipAndZipStorage()
        {
            var batch = DemoBatch.Fresh();
            batch.Name = "demo";
            var names = batch.PeakList.Select(p => p.Name ?? "").ToArray();
            // Rounding to 9 places lets the amounts, which are worked out again on open, compare
            // equal.
            var amounts = batch.PeakList.Select(p => System.Math.Round(p.FidAmount, 9)).ToArray();
            using (var form = new FormSample(batch))
            {
                form.Show();
                // DoEvents lets the shown form handle its pending messages before Close, which the
                // test expects to write demo.srb.
                Application.DoEvents();
                form.Close();
            }
            var file = Path.Combine(batch.DataPath, BatchInfo.BatchFolder, "demo.srb");
            // A 7-Zip archive begins with the bytes "7z".
            Assert.Equal("7z", new string(File.ReadAllBytes(file).Take(2).Select(b => (char)b).ToArray()));
            Assert.True(File.Exists(Path.ChangeExtension(file, ".sri")));

            var opened = Open(file);
            Assert.Equal(new[] { "Alkanes", "Sample01", "Sample02" }, opened.SampleList.Select(s => s.FileNameWithoutExtension).ToArray());
            Assert.Equal(names, opened.PeakList.Select(p => p.Name ?? "").ToArray());
            // ISTD links and FID amounts are worked out again on open.
            Assert.Equal(amounts, opened.PeakList.Select(p => System.Math.Round(p.FidAmount, 9)).ToArray());
            Assert.Equal("Saved on close", opened.LogList.GetLogs().Single().Comment);
            // An opened batch can be correlated again.
            opened.SampleList.ToList().ForEach(s => s.CorrelatePeaks());

            var computing = AppSettings.Instance.Common.ComputingSettings;
            // The switch lives in shared settings, so finally sets it back even if the write
            // throws.
            computing.Use7ZipStorage = false;
            try
            {
                BatchPersisterService.WriteToFile(opened, opened.DataPath, "zipped");
            }
            finally
            {
                computing.Use7ZipStorage = true;
            }
            file = Path.Combine(batch.DataPath, BatchInfo.BatchFolder, "zipped.srb");
            // A zip archive begins with the bytes "PK".
            Assert.Equal("PK", new string(File.ReadAllBytes(file).Take(2).Select(b => (char)b).ToArray()));
            Assert.Equal(names, Open(file).PeakList.Select(p => p.Name ?? "").ToArray());
        }

        [Fact]
        public void EditIsSnapshottedWhileIdleAndUndoRestoresTheBatch()
        {
            var batch = DemoBatch.Fresh();
            var count = batch.PeakList.Count;
            var limonene = batch.PeakList.Single(p => p.Name == "Limonene" && p.ChromatogramType == ChromatogramType.Tic && p.Chromatogram.Sample.FileNameWithoutExtension == "Sample01").FidAmount;
            using (var form = new FormSample(batch))
            {
                form.Show();
                // The first tick comes before the edit, so the baseline undo size holds whatever
                // the open form has already recorded.
                Call(form, "timerIdle_Tick", form, System.EventArgs.Empty);
                var size = BatchUndoService.UndoSize();
                batch.PeakList.RemovePeaks(batch.PeakList.Where(p => p.Name == "Toluene").ToArray());
                // Two peaks carry the name Toluene, so both are removed.
                Assert.Equal(count - 2, batch.PeakList.Count);
                Call(form, "timerIdle_Tick", form, System.EventArgs.Empty);
                // The tick after the edit adds exactly one snapshot.
                Assert.Equal(size + 1, BatchUndoService.UndoSize());

                Call(form, "tsmiUndo_Click", form, System.EventArgs.Empty);
                Assert.Equal(count, batch.PeakList.Count);
                Assert.Equal(2, batch.PeakList.Count(p => p.Name == "Toluene"));
                Assert.Equal(limonene, batch.PeakList.Single(p => p.Name == "Limonene" && p.ChromatogramType == ChromatogramType.Tic && p.Chromatogram.Sample.FileNameWithoutExtension == "Sample01").FidAmount, 9);
                // Undo uses up that snapshot, so the stack is back to its size before the edit.
                Assert.Equal(size, BatchUndoService.UndoSize());
                // The batch is marked as saved, unlike in the first test, where closing an unsaved
                // batch writes a file.
                batch.IsSavedToFile = true;
                form.Close();
            }
        }
    }
}
