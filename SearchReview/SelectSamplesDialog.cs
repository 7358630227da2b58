/*
 * Builds a file picker in which a DatafileControl fills the form and a 30-pixel bottom panel holds
 * OK and Cancel, each closing the form with its DialogResult. Double-clicking a file presses OK.
 * After closing, the caller reads DataPath, which is the folder the control shows at that moment,
 * and SelectedDataFiles.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BatchDialogs;

namespace SearchReview
{
    /// <summary>
    /// Picks data files from a folder that the user can change; DataPath is the folder shown when
    /// the dialog closes.
    /// </summary>
    public class SelectSamplesDialog : FormWithSettings
    {
        private readonly DatafileControl dataFileControl = new DatafileControl { Dock = DockStyle.Fill };

        public SelectSamplesDialog(string dataPath) : this(dataPath, null) { }

        public SelectSamplesDialog(string dataPath, string[] batchFiles) : base(false, true)
        {
            Text = "Select samples";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(800, 400);
            var btOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            var btCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            var panel = new Panel { Dock = DockStyle.Bottom, Height = 30, Width = ClientSize.Width };
            // With a ClientSize width of 800 the buttons sit at x 638 and 719. They are 75 pixels
            // wide, with a 6-pixel gap between them and a 6-pixel right margin. The right anchor
            // keeps that spacing when the form is resized.
            btOk.SetBounds(ClientSize.Width - 162, 3, 75, 23);
            btCancel.SetBounds(ClientSize.Width - 81, 3, 75, 23);
            panel.Controls.Add(btOk);
            panel.Controls.Add(btCancel);
            // Docking is laid out from the last-added control back, so the panel takes the bottom
            // first and the Fill control gets the rest. Reversing the two adds would let the file
            // list run under the buttons.
            Controls.Add(dataFileControl);
            Controls.Add(panel);
            AcceptButton = btOk;
            CancelButton = btCancel;
            dataFileControl.FileDoubleClick += (sender, e) => btOk.PerformClick();
            dataFileControl.BatchFiles = batchFiles;
            dataFileControl.DataPath = dataPath;
        }

        public string DataPath => dataFileControl.DataPath;

        /// <summary>
        /// Waits for the background read so the rows carry their sample information.
        /// </summary>
        public DataFileInfo[] SelectedDataFiles
        {
            get
            {
                // Blocks the UI thread until the background read ends, and a null task means no
                // read is running. If the read failed, Wait throws an AggregateException here.
                dataFileControl.RefreshTask?.Wait();
                return dataFileControl.SelectedDataFiles;
            }
        }
    }
}
