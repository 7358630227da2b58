/*
 * Drives the main window, the library list window and the sample selection dialog through their
 * real controls on fresh settings. The tests check the menu and window bar, the saving and reading
 * back of a library definition, and the restoring of a dialog's bounds and grid layout. Every test
 * in the process shares one settings folder, so these tests compare against what is already there
 * instead of assuming an empty start.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lanraren.Grid;
using SearchReview;
using SearchReview.AppSettingsCore;
using Xunit;

namespace Tests.Program
{
    [Collection("WinForms")]
    public class ProgramTests
    {
        public ProgramTests() => ProgramFolder.Use();

        /// <summary>
        /// Searches only the parent's controls and their direct children. First throws if no
        /// control of type T has the given text.
        /// </summary>
        private static T Find<T>(Control parent, string text) where T : Control =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())).OfType<T>().First(c => c.Text == text);

        [Fact]
        public void MainWindowOpensOnFreshSettingsWithMenusAndWindowBar()
        {
            // Clears the snapshots left by other tests so that the Edit menu reads "Undo 0".
            BatchUndoService.ClearUndo(); // other tests' snapshots
            using (var form = new FormSample(new Batch()))
            {
                form.Show();
                // DoEvents lets the shown window finish loading before its state is checked.
                Application.DoEvents();
                Assert.Same(form, FormSample.Instance);
                // Opening the main window on fresh settings leaves the default method folder
                // existing on disk.
                Assert.True(Directory.Exists(AppPaths.DefaultMethodPath));
                var items = form.MainMenuStrip.Items.Cast<ToolStripMenuItem>()
                    .SelectMany(i => i.DropDownItems.OfType<ToolStripMenuItem>().Prepend(i)).Select(i => i.Text).ToArray();
                Assert.Equal(new[] { "File", "New batch", "Open batch ...", "Recent batches", "Save batch", "Save batch as ...", "Add samples ...", "Exit",
                                     "Edit", "Undo 0", "Settings", "Method ...", "Lineup parameters ...", "RI calibration ...", "Spectra libraries ...", "Logbook" }, items);
                // The bar marks the window it sits on: its own button is off, the others on.
                Assert.False(form.Controls.Find("btSample", true).Single().Enabled);
                Assert.True(form.Controls.Find("btPeak", true).Single().Enabled);
                Assert.Equal("New batch - SearchReview", form.Text);
                form.Close();
            }
        }

        [Fact]
        public void LibraryAddedInTheLibraryListIsSavedAndReadBack()
        {
            // The count is taken first because other tests in the process may already have added
            // library definitions.
            var before = LibraryDefinitionList.FromFile().Count;
            FormLibraryList.ShowInstance();
            var form = Application.OpenForms.OfType<FormLibraryList>().Single();
            // Add row appends a definition to the grid, so the last grid item is the new one.
            Find<Button>(form, "Add row").PerformClick();
            var grid = form.Controls.OfType<Grid>().Single();
            var added = grid.GetItems<LibraryDefinition>().Last();
            added.FileName = Path.Combine(ProgramFolder.Root, "added.xml");
            added.LibraryFileType = LibraryFileType.Xml;
            // OK writes the list to file; DoEvents lets the window close before the file is read
            // back.
            Find<Button>(form, "OK").PerformClick();
            Application.DoEvents();

            var read = LibraryDefinitionList.FromFile();
            Assert.Equal(before + 1, read.Count);
            Assert.Equal(Path.Combine(ProgramFolder.Root, "added.xml"), read.Last().FileName);
            Assert.Equal(LibraryFileType.Xml, read.Last().LibraryFileType);
            // The cached list that the search uses sees the new library too.
            Assert.Equal(before + 1, LibraryDefinitionList.FromCache().Count);
        }

        [Fact]
        public void WindowBoundsAndGridLayoutAreRestored()
        {
            var bounds = new Rectangle(40, 30, 420, 260);
            string layout;
            using (var form = new SelectSamplesDialog(ProgramFolder.Root))
            {
                // Manual placement keeps the window at the bounds the test sets instead of a
                // computed start position.
                form.StartPosition = FormStartPosition.Manual;
                form.Show();
                form.Bounds = bounds;
                var grid = form.Controls.Find("grid", true).OfType<Grid>().Single();
                grid.Cols[1].Width = 77;
                // The layout text is taken before Close, because closing is what stores the bounds
                // and layout for the next dialog.
                layout = grid.LayoutObject.Text;
                form.Close();
            }

            // The second dialog sets no start position, so the bounds it shows can only come from
            // what the first dialog saved.
            using (var form = new SelectSamplesDialog(ProgramFolder.Root))
            {
                form.Show();
                Assert.Equal(bounds, form.Bounds);
                var grid = form.Controls.Find("grid", true).OfType<Grid>().Single();
                Assert.Equal(77, grid.Cols[1].Width);
                Assert.Equal(layout, grid.LayoutObject.Text);
                form.Close();
            }
        }
    }
}
