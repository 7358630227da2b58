/*
 * Provides a small docked bar of image buttons that lets each review window open the others for
 * the same Batch. The constructor attaches the bar to the given parent and, depending on which
 * form hosts that parent, disables the button for that form and swaps in its red image. Click
 * handlers pass the stored batch to the target window's ShowInstance inside an HourGlass scope.
 * The export button hands off to ClickExportButton subscribers when there are any.
 */
using Lanraren.Utils;
using System;
using System.Windows.Forms;


namespace SearchReview
{
    public partial class WindowButtons : UserControl
    {

        /// <summary>
        /// Raised by the export button in place of the default message box; handlers receive the
        /// button as sender, not this control.
        /// </summary>
        public event EventHandler ClickExportButton;

        /// <summary>
        /// Batch passed to every window these buttons open; set once in the constructor.
        /// </summary>
        Batch _batch;

        public WindowButtons(Control parent, Batch batch )
        {
            InitializeComponent();

            _batch = batch;
            // Assigning Parent adds this control to the parent's Controls, so callers need not add
            // it themselves.
            Parent = parent;
            Form f = parent.FindForm();
            // Only the first matching form type is marked. If the host form is of any other type,
            // or the parent is not yet on a form (f is null), every button stays enabled.
            if (f is FormHit) { btHit.Enabled = false; btHit.BackgroundImage = Properties.Resources.HitRed; }
            else if (f is FormSample) { btSample.Enabled = false;btSample.BackgroundImage = Properties.Resources.SampleRed; }
            else if (f is FormPeak) { btPeak.Enabled = false;btPeak.BackgroundImage = Properties.Resources.PeakRed; }
            else if (f is FormPeakDetail) { btPeakDetail.Enabled = false;btPeakDetail.BackgroundImage = Properties.Resources.PeakDetailRed; }
            else if (f is FormLineup) { btLineup.Enabled = false;btLineup.BackgroundImage = Properties.Resources.LineupRed; }
            else if (f is FormChromatogram) { btChromatogram.Enabled = false; btChromatogram.BackgroundImage = Properties.Resources.ChromatgramRed; }
            

            // Top docking stretches the bar across the parent's width, and the buttons' top-right
            // anchors keep them at its right edge.
            Dock = DockStyle.Top;

        }

        /// <summary>
        /// Construction alone attaches the control, so this only returns the new instance.
        /// </summary>
        public static WindowButtons SetParent(Control parent, Batch batch )
        {

            var wb = new WindowButtons(parent, batch);
            return wb;

        }

        private void btSample_Click(object sender, EventArgs e)
        {
            // The HourGlass is disposed as soon as the window call returns, even if that call
            // throws.
            using (var hourglass = new HourGlass())
            {
                // Unlike the other buttons, this brings the existing sample window forward and
                // passes no batch.
                FormSample.Instance.BringToFront();
            }
        }

        private void btPeak_Click(object sender, EventArgs e)
        {
            using (var hourglass = new HourGlass())
            {
                FormPeak.ShowInstance(_batch, false);
            }
        }

        private void btHit_Click(object sender, EventArgs e)
        {
            using (var hourglass = new HourGlass())
            {
                FormHit.ShowInstance(_batch, false);
            }
        }

        private void btLineup_Click(object sender, EventArgs e)
        {
            using (var hourglass = new HourGlass())
            {
                FormLineup.ShowInstance(_batch, false);
            }
        }

        private void btChromatogram_Click(object sender, EventArgs e)
        {
            using (var hourglass = new HourGlass())
            {
                FormChromatogram.ShowInstance(_batch, false);
            }
        }

        private void btStructure_Click(object sender, EventArgs e)
        {
            using (var hourglass = new HourGlass())
            {
                FormStructure.ShowInstance(_batch, false);
            }
        }

        private void btExport_Click(object sender, EventArgs e)
        {
            if (ClickExportButton != null)
            {
                ClickExportButton?.Invoke(sender, e);   
                return;
            }

            MessageBoxEx.Show(FindForm(), "Not yet implemented", ProductName,
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Hides only the export button; its slot in the grid stays empty.
        /// </summary>
        public void HideExport()
        {
            btExport.Visible = false;
        }

        private void btReport_Click(object sender, EventArgs e)
        {
            FormReport.ShowInstance(_batch, false);
        }

        private void btPeakDetail_Click(object sender, EventArgs e)
        {
            using (var hourglass = new HourGlass())
            {
                FormPeakDetail.ShowInstance(_batch, false);
            }
        }

     


    }
}
