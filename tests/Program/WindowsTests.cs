/*
 * Drives the program's WinForms windows inside the test process. Each test opens a window through
 * its ShowInstance method, finds it in Application.OpenForms, and finds its controls by name. It
 * then acts as a user would, through button clicks, context-menu items, simulated key messages and
 * timers that answer modal dialogs, and it checks the data model and the files written. The tests
 * share the demo batch, the program folder and the open-form list, so every test closes the
 * windows it opened. Many of the checks run only after Pump or InvokeChangeHandlers, because the
 * windows react on the message loop.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BatchDialogs;
using Lanraren.Grid;
using Lanraren.Logging;
using SearchReview;
using SearchReview.AppSettingsCore;
using Xunit;

namespace Tests.Program
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, so these tests never share
    /// Application.OpenForms or the settings files with a parallel test.
    /// </summary>
    [Collection("WinForms")]
    public class WindowsTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so ProgramFolder.Use runs before every test.
        /// </summary>
        public WindowsTests() => ProgramFolder.Use();

        /// <summary>
        /// Single throws on zero or on several open forms of type T, so a window of that type left
        /// open by an earlier test makes this fail.
        /// </summary>
        private static T Open<T>() where T : Form => Application.OpenForms.OfType<T>().Single();

        /// <summary>
        /// Searches all nested controls; the cast throws if the named control is not a Button.
        /// </summary>
        private static void Click(Control form, string name) => ((Button)form.Controls.Find(name, true).Single()).PerformClick();

        private static Grid GridOf(Control form) => form.Controls.Find("grid", true).OfType<Grid>().Single();

        /// <summary>
        /// Handles queued messages such as timer ticks, posted calls and paints for about the given
        /// time, sleeping 20 ms between rounds. It only helps when called on the thread that owns
        /// the windows.
        /// </summary>
        private static void Pump(int milliseconds)
        {
            for (var end = DateTime.Now.AddMilliseconds(milliseconds); DateTime.Now < end; System.Threading.Thread.Sleep(20))
                Application.DoEvents();
        }

        /// <summary>
        /// Runs a step that shows modal dialogs, handing each open dialog of type T to act as the
        /// user would, outside the timer's own tick.
        /// </summary>
        private static void WithDialog<T>(Action step, Action<T> act) where T : Form
        {
            // Set on the first tick that finds a visible dialog, so act runs once even if the
            // dialog stays open across several ticks.
            var seen = false;
            // A WinForms timer ticks on the message loop, and the modal loop inside step keeps it
            // ticking while step is blocked.
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) =>
                {
                    var dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                    if (dialog == null || seen) return;
                    seen = true;
                    // BeginInvoke runs act after the tick handler returns, so act can open or
                    // close further modal dialogs without doing so inside the tick.
                    dialog.BeginInvoke(new Action(() => act(dialog)));
                };
                timer.Start();
                step();
            }
            // Fails when step returned before any dialog of type T became visible.
            Assert.True(seen);
        }

        /// <summary>Writes the alkanes list the RI window names its rows from.</summary>
        private static void WriteAlkanes()
        {
            // Writes a tab-separated header and one enabled row for n-Octane at 800. RefreshCache
            // makes the next read of the list use the new file.
            File.WriteAllLines(AppPaths.AlkanesFileName, new[] { "Enabled\tName\tCas\tRetentionIndex\tFormula\tMolWeight\tComment", "T\tn-Octane\t111-65-9\t800\tC8H18\t114.23\t" });
            AlkanesList.RefreshCache();
        }

        [Fact]
        public void HitReviewShowsTheHitsOfTheCurrentPeakAndAcceptsOne()
        {
            var batch = DemoBatch.Fresh();
            // The tallest peak with at least two hits, so the grid has a second hit to accept.
            var peak = batch.PeakList.Where(p => p.Hits.Count >= 2).OrderByDescending(p => p.Height).First();
            batch.PeakList.Current = peak;
            FormHit.ShowInstance(batch);
            var form = Open<FormHit>();
            var hits = GridOf(form).GetItems<Hit>();
            // The grid lists the peak's hits with the best match first, and the accepted hit
            // starts as the current row.
            Assert.Equal(peak.Hits.OrderByDescending(h => h.Match), hits);
            Assert.Same(peak.AcceptedHit, GridOf(form).GetCurrentItem<Hit>());
            Assert.False(form.Controls.Find("btHit", true).Single().Enabled);

            // Accepting hits[1] from the context menu makes it the peak's accepted hit and copies
            // its compound name and match to the peak.
            GridOf(form).SetCurrentItem(hits[1]);
            GridOf(form).CellContextMenu.Items.Cast<ToolStripItem>().Single(i => i.Text == "Accept hit").PerformClick();
            Assert.Same(hits[1], peak.AcceptedHit);
            Assert.Equal(hits[1].CompoundName, peak.CompoundName);
            Assert.Equal(hits[1].Match, peak.Match);
            form.Close();
        }

        [Fact]
        public void DeletingAHitRemovesItsEntryFromAnEditableLibraryOnly()
        {
            var batch = DemoBatch.Fresh();
            // Copies the demo library to Editable.xml and registers the copy as an editable XML
            // library, next to the demo one.
            var demo = Path.Combine(batch.DataPath, "Library", "Demo.L", "library.xml");
            var editable = Path.Combine(batch.DataPath, "Editable.xml");
            File.Copy(demo, editable);
            var list = LibraryDefinitionList.FromFile();
            var definition = list.AddNewItem();
            definition.FileName = editable;
            definition.LibraryFileType = LibraryFileType.Xml;
            definition.AllowEdit = true;
            // Saving the list, refreshing its cache and setting the reload flag make the next
            // search load the copy. The finally block repeats these steps after removing the
            // entry, so later tests see the old list.
            list.WriteToFile();
            LibraryDefinitionList.RefreshCache();
            SpectrumSearch.SetReloadLibrariesFlag();
            try
            {
                var peak = batch.PeakList.First(p => p.CompoundName == "Methyl octanoate");
                SpectrumSearch.ReloadLibrariesIfNeeded();
                // Searching again gives the peak hits from both libraries, including Methyl
                // octanoate from the copy.
                Analyzer.FindHits(peak);
                var editableHit = peak.Hits.Single(h => h.LibraryFileName == editable && h.CompoundName == "Methyl octanoate");
                batch.PeakList.Current = peak;
                FormHit.ShowInstance(batch);
                var form = Open<FormHit>();
                // One hit from the editable copy and one from another library are selected; only
                // the first may be deleted.
                GridOf(form).SetSelectedItems(new[] { editableHit, peak.Hits.First(h => h.LibraryFileName != editable) });
                GridOf(form).CellContextMenu.Items.Cast<ToolStripItem>().Single(i => i.Text == "Delete from editable library").PerformClick();

                // The entry is gone from the copy while the copy's other entries stay. The demo
                // file is unchanged, the grid shows the peak's remaining hits, and the hit from
                // the demo library is still there.
                Assert.DoesNotContain("Methyl octanoate", File.ReadAllText(editable));
                Assert.Contains("Methyl salicylate", File.ReadAllText(editable));
                Assert.Contains("Methyl octanoate", File.ReadAllText(demo));
                Assert.DoesNotContain(editableHit, peak.Hits);
                Assert.Equal(peak.Hits.Count, GridOf(form).GetItems<Hit>().Length);
                Assert.Contains(peak.Hits, h => h.CompoundName == "Methyl octanoate");
                form.Close();
            }
            finally
            {
                list.Remove(definition);
                list.WriteToFile();
                LibraryDefinitionList.RefreshCache();
                SpectrumSearch.SetReloadLibrariesFlag();
            }
        }

        [Fact]
        public void StructureWindowDrawsTheCurrentPeaksCompound()
        {
            // Get, unlike Fresh in other tests, is used here where the test only reads and sets
            // the current peak.
            var batch = DemoBatch.Get();
            batch.PeakList.Current = batch.PeakList.First(p => p.Cas == "111-11-5" && p.ChromatogramType == ChromatogramType.Tic);
            FormStructure.ShowInstance(batch);
            var form = Open<FormStructure>();
            // Gives the window 200 ms of message handling before its label and panel are read.
            Pump(200);
            Assert.Equal("Methyl octanoate 111-11-5", form.Controls.Find("label", true).Single().Text);
            var panel = form.Controls.Find("panel", true).Single();
            using (var bitmap = new Bitmap(panel.Width, panel.Height))
            {
                panel.DrawToBitmap(bitmap, new Rectangle(Point.Empty, panel.Size));
                // Any black pixel on the middle row of the panel shows that something was drawn.
                Assert.Contains(Enumerable.Range(0, panel.Width), x => bitmap.GetPixel(x, panel.Height / 2).ToArgb() == Color.Black.ToArgb());
            }
            // The demo structures leave out the alkanes.
            batch.PeakList.Current = batch.PeakList.First(p => p.CompoundName == "Hexadecane");
            // The main window hands on the changes while the program is idle.
            batch.InvokeChangeHandlers();
            Assert.Equal("Hexadecane 544-76-3: no structure", form.Controls.Find("label", true).Single().Text);
            form.Close();
        }

        [Fact]
        public void PeakDetailListsTheCurrentPeaksValues()
        {
            var batch = DemoBatch.Get();
            var peak = batch.PeakList.First(p => p.Cas == "111-11-5" && p.ChromatogramType == ChromatogramType.Tic);
            batch.PeakList.Current = peak;
            FormPeakDetail.ShowInstance(batch);
            var form = Open<FormPeakDetail>();
            // Maps each row's first cell to its second cell; ToDictionary throws if two rows share
            // a label.
            var rows = form.Controls.Find("grid", true).OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>()
                .ToDictionary(r => (string)r.Cells[0].Value, r => (string)r.Cells[1].Value);
            Assert.Equal("111-11-5", rows["CAS"]);
            Assert.Equal(peak.Hits.Count.ToString(), rows["Hits"]);
            // The plot holds exactly one curve, the peak's spectrum.
            Assert.Single(((SpectrumPlot)form.Controls.Find("plot", true).Single()).GraphPane.CurveList);
            // The title joins the sample name, the chromatogram type and the retention time to
            // three decimals.
            Assert.Equal($"Peak detail - {peak.Chromatogram.Sample.FileNameWithoutExtension} Tic RT {peak.Rt:0.000}", form.Text);
            form.Close();
        }

        [Fact]
        public void RiCalibrationFromTheAlkanesIsSavedToEachSelectedSampleAndGivesPeaksTheirRi()
        {
            var batch = DemoBatch.Fresh();
            WriteAlkanes();
            var alkanes = batch.SampleList.Single(s => s.FileNameWithoutExtension == "Alkanes");
            batch.SampleList.Current = alkanes;
            // Every sample is selected, so saving writes the calibration into each sample folder.
            batch.SampleList.SetSelection(batch.SampleList.ToArray());
            FormRiCal.ShowInstance(batch);
            var form = Open<FormRiCal>();
            // Importing from the current sample fills nine rows, at 800 to 1600 in steps of 100.
            Click(form, "btImportFromSample");
            Assert.Equal(new[] { 800d, 900, 1000, 1100, 1200, 1300, 1400, 1500, 1600 }, GridOf(form).GetItems<RiCalibration>().Select(r => r.Ri));
            Click(form, "btSaveRiCalibrationToSelectedSamples");

            foreach (var sample in batch.SampleList)
            {
                // Each sample folder gets one .rical_MS.csv file and a kovats.mac whose C16 entry
                // is at 14.00 min.
                Assert.Single(Directory.GetFiles(sample.FileName, "*.rical_MS.csv"));
                Assert.Contains("RCT[16] = 14.00", File.ReadAllText(Path.Combine(sample.FileName, "kovats.mac")));
            }
            // The saved calibration has n-C8 at 4.001 and n-C9 at 5.251 min; toluene elutes before n-C8.
            var toluene = batch.PeakList.Single(p => p.ChromatogramType == ChromatogramType.Tic && p.CompoundName == "Toluene" && p.Chromatogram.Sample.FileNameWithoutExtension == "Sample01");
            // Toluene lies before C8, so the first segment is extended: 100 / (5.251 - 4.001) = 80
            // per minute. For example, RT 3.5 gives 800 - 0.501 × 80 = 759.92.
            Assert.Equal(800 + (toluene.Rt - 4.001) * 100 / 1.25, toluene.Ri, 6);
            // Dodecane, an alkane, falls on 1200 when both values are rounded to one decimal.
            Assert.Equal(1200, batch.PeakList.Single(p => p.ChromatogramType == ChromatogramType.Tic && p.CompoundName == "Dodecane").Ri, 1);
            form.Close();
        }

        [Fact]
        public void LineupParametersTestLinesUpWithTheEditsWithoutSavingThem()
        {
            var batch = DemoBatch.Fresh();
            // A saved list: with no file the editor starts from an unsaved default row and asks on close.
            LineupParametersList.FromFile().WriteToFile();
            // Kept so that the test can show the test run left the saved list untouched.
            var saved = File.ReadAllText(AppPaths.LineupParametersListFileName);
            FormLineupParameters.ShowInstance(batch);
            var form = Open<FormLineupParameters>();
            // Before the edits at least one line-up spans two samples; otherwise the later check
            // would prove nothing.
            Assert.Contains(batch.LineupList, l => l.Peaks.Select(p => p.Chromatogram.Sample).Distinct().Count() > 1);
            // Changes the rows in memory only, without saving them.
            foreach (var row in GridOf(form).GetItems<LineupParameters>())
                row.Enabled = false;
            Click(form, "btTestEnabled");
            // With every setup off, no line-up spans two samples; the file keeps the saved list.
            Assert.All(batch.LineupList, l => Assert.Single(l.Peaks.Select(p => p.Chromatogram.Sample).Distinct()));
            Assert.Equal(saved, File.ReadAllText(AppPaths.LineupParametersListFileName));
            form.Close();
        }

        [Fact]
        public void MethodEditorChangesTheDefaultMethodAndSavesIt()
        {
            FormMethodEditor.ShowInstance();
            var form = Open<FormMethodEditor>();
            var tree = (TreeView)form.Controls.Find("tree", true).Single();
            // Nodes are looked up by key, so the tree must use PeakFilter and TicPeakFilter as
            // node keys.
            tree.SelectedNode = tree.Nodes["PeakFilter"].Nodes["TicPeakFilter"];
            var grid = (PropertyGrid)form.Controls.Find("grid", true).Single();
            Assert.Same(AppSettings.Instance.DefaultMethod.TicPeakFilter, grid.SelectedObject);
            // Sets the value through the property descriptor, as the property grid itself would.
            TypeDescriptor.GetProperties(grid.SelectedObject)["AreaThreshold"].SetValue(grid.SelectedObject, 1234.5);
            form.SaveFormWithSettings();
            // A new service reads the method from storage, so this shows the value was saved and
            // not only changed in memory.
            Assert.Equal(1234.5, new AppSettingsService().LoadMethodSettings<MethodSettings>().TicPeakFilter.AreaThreshold);
            form.Close();
        }

        [Fact]
        public void NewErrorRaisesTheLogbookAlarmAndTheLogbookShowsIt()
        {
            using (var main = new FormSample(new Batch()))
            {
                main.Show();
                var logbook = main.MainMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Logbook");
                Logging.Error("Demo error for the logbook");
                // Gives the main window time to handle the logged error before its Logbook item is
                // checked for red.
                Pump(1200);
                Assert.Equal(Color.Red, logbook.BackColor);
                logbook.PerformClick();
                // Opening the logbook clears the alarm colour.
                Assert.NotEqual(Color.Red, logbook.BackColor);
                var form = Open<FormLogbook>();
                Pump(1200);
                // The first grid row's Tag holds the Log. The as cast gives null for anything
                // else, and then the message check fails.
                var log = form.Controls.OfType<LoggingControl>().Single().Grid.Rows[0].Tag as global::Lanraren.Logging.Log;
                Assert.Equal("Demo error for the logbook", log?.Message);
                form.Close();
                main.Close();
            }
        }

        /// <summary>A key pressed in a control, as the message loop hands it on.</summary>
        private static void Press(Control control, Keys key)
        {
            // 0x100 is WM_KEYDOWN. PreProcessMessage lets the control and its parents handle
            // dialog keys such as Return first. When they do not, the message goes to the
            // control's WndProc through ReviewTests.Call.
            var message = Message.Create(control.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
            if (!control.PreProcessMessage(ref message))
                ReviewTests.Call(control, "WndProc", message);
        }

        [Fact]
        public void ReturnInThePathBoxListsTheFolderAndReturnOnTheListConfirms()
        {
            using (var dialog = new AddSamplesDialog(new Batch(), ProgramFolder.Root, new string[0]))
            {
                dialog.Show();
                var control = dialog.Controls.Find("dataFileControl", true).OfType<DatafileControl>().Single();
                var path = control.Controls.OfType<Panel>().SelectMany(p => p.Controls.OfType<TextBox>()).Single();
                path.Focus();
                path.Text = DemoBatch.Source;
                // Return in the path box loads that folder and lists its three data files, and the
                // dialog stays open.
                Press(path, Keys.Return);
                Assert.Equal(DemoBatch.Source, control.DataPath);
                Assert.Equal(3, control.AllDataFiles.Length);
                Assert.True(dialog.Visible);

                // Waits for any pending refresh to finish before choosing files; the ?. skips the
                // wait when there is none.
                control.RefreshTask?.Wait();
                control.SelectFiles(new[] { "Sample01" });
                var list = GridOf(control).Controls[0];
                list.Focus();
                // Return on the file list confirms the dialog with OK.
                Press(list, Keys.Return);
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
            }
        }

        [Fact]
        public void DataFilesAreCopiedIntoTheDataFolderFromTheAddSamplesDialog()
        {
            // A fresh target folder with a unique name, so no earlier copies exist.
            var target = Directory.CreateDirectory(Path.Combine(ProgramFolder.Root, "copy" + Guid.NewGuid().ToString("N"), "data")).FullName;
            using (var dialog = new AddSamplesDialog(new Batch(), target, new string[0]))
            {
                dialog.Show();
                // The button opens a modal SelectSamplesDialog, which the callback fills in and
                // accepts.
                WithDialog<SelectSamplesDialog>(() => Click(dialog, "btBrowseToCopySamples"), select =>
                {
                    var files = select.Controls.OfType<DatafileControl>().Single();
                    files.DataPath = DemoBatch.Source;
                    files.RefreshTask?.Wait();
                    files.SelectFiles(new[] { "Sample01", "Sample02" });
                    // A second timer waits for the copy progress dialog. Once btClose is enabled
                    // it disposes itself, so it fires no more, and then closes the dialog.
                    var copy = new Timer { Interval = 200 };
                    copy.Tick += (sender, e) =>
                    {
                        var progress = Application.OpenForms.OfType<CopyProgressDialog>().FirstOrDefault();
                        if (progress == null || !progress.Controls.Find("btClose", true).Single().Enabled) return;
                        copy.Dispose();
                        progress.BeginInvoke(new Action(progress.Close));
                    };
                    copy.Start();
                    // Accepting starts the copy, and its progress dialog is closed by the timer
                    // above.
                    select.AcceptButton.PerformClick();
                });
                // Each selected sample's scan file matches the source. Alkanes, which was not
                // selected, is not copied, and the two copies become the dialog's selected files.
                foreach (var name in new[] { "Sample01.D", "Sample02.D" })
                    Assert.Equal(File.ReadAllText(Path.Combine(DemoBatch.Source, name, "AcqData", "MSScans.txt")), File.ReadAllText(Path.Combine(target, name, "AcqData", "MSScans.txt")));
                Assert.False(Directory.Exists(Path.Combine(target, "Alkanes.D")));
                var control = dialog.Controls.Find("dataFileControl", true).OfType<DatafileControl>().Single();
                Assert.Equal(new[] { "Sample01", "Sample02" }, control.SelectedDataFiles.Select(f => f.FileNameWithoutExtension).OrderBy(n => n));
                dialog.Close();
            }
        }
    }
}
