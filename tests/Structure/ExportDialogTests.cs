using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.MetaboliteID;
using Xunit;

namespace Tests.Structure
{
    /// <summary>
    /// Tests in one xUnit collection run serially, keeping WinForms dialogs from overlapping.
    /// </summary>
    [Collection("WinForms")]
    public class ExportDialogTests
    {
        /// <summary>
        /// Flattens the control tree depth-first, root included, so controls nested in dialog
        /// panels can be found.
        /// </summary>
        static Control[] All(Control c)
        {
            return new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(All)).ToArray();
        }

        // Runs the export while a timer works the Save As dialog once it is open.
        static bool Export(MolecularStructure s, string initialDirectory, Action<Form> work)
        {
            // ExportToFile blocks in a modal dialog. The WinForms timer ticks on the loop that
            // dialog pumps, polling every 300 ms for "Save As".
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Save As");
                if (dialog == null) return;
                // Stopping first keeps a later tick from working the same dialog twice.
                timer.Stop();
                work(dialog);
            };
            timer.Start();
            // The timer is disposed even if the export throws.
            try { return s.ExportToFile(initialDirectory, "methoxide", null); }
            finally { timer.Dispose(); }
        }

        [Fact]
        public void StructureIsExportedThroughTheSaveDialogWhichRemembersTheFolder()
        {
            MolecularStructure s = MolFileReader.ReadFromStream(new StringReader(MolFileTests.Methoxide));
            string folder = Path.Combine(Path.GetTempPath(), "export" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string proposed = null;
                Assert.True(Export(s, folder, dialog =>
                {
                    // The file name box is the only combo ending in ".mol". It proposes the
                    // structure name plus extension.
                    ComboBox name = All(dialog).OfType<ComboBox>().Single(c => c.Text.EndsWith(".mol"));
                    proposed = name.Text;
                    // A full path puts the file in the folder whatever directory the dialog shows.
                    name.Text = Path.Combine(folder, proposed);
                    All(dialog).OfType<Button>().Single(b => b.Text == "Save").PerformClick();
                }));
                Assert.Equal("methoxide.mol", proposed);
                Assert.Equal("methoxide", MolFileReader.ReadFromFile(Path.Combine(folder, "methoxide.mol")).Name);

                // A second export starts in the remembered folder, not the one it is given.
                string shownFolder = null;
                // Closing without saving makes ExportToFile return false.
                Assert.False(Export(s, Path.GetTempPath(), dialog =>
                {
                    // The folder combo is found by type name. It shows only the folder's name.
                    shownFolder = All(dialog).Single(c => c.GetType().Name == "DirComboBox").Text;
                    dialog.Close();
                }));
                Assert.Equal(Path.GetFileName(folder), shownFolder);
            }
            finally
            {
                // The folder is removed even when an assertion fails.
                Directory.Delete(folder, true);
            }
        }
    }
}
