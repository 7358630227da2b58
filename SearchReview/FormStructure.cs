/*
 * Shows the structure of the current peak's compound in a window tied to the batch's peak list.
 * UpdateStructure runs on load, when the current peak changes and when a peak is modified; it
 * looks up mol data by CAS, sets the label and invalidates the panel. The paint handler then draws
 * the stored mol data, and closing removes both list subscriptions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SearchReview
{
    /// <summary>
    /// Structure of the current peak's compound, looked up by its CAS number in the structure
    /// subsets of the libraries and drawn to fit the window.
    /// </summary>
    public class FormStructure : BatchWindow<FormStructure>
    {
        private readonly Label label = new Label { Name = "label", Dock = DockStyle.Top, Height = 20, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
        private readonly Panel panel = new Panel { Name = "panel", Dock = DockStyle.Fill, BackColor = Color.White };
        /// <summary>
        /// Kept between lookups, so repainting and resizing redraw it without another lookup.
        /// </summary>
        private string _molData;

        public FormStructure(Batch batch) : base(batch, "Structure", false)
        {
            ClientSize = new Size(400, 350);
            Controls.Add(panel);
            Controls.Add(label);
            panel.Paint += PanelOnPaint;
            // The drawing is fitted to the panel size, so any resize has to repaint it.
            panel.Resize += (sender, e) => panel.Invalidate();
            _batch.PeakList.OnCurrentChanged += UpdateStructure;
            _batch.PeakList.OnItemModified += UpdateStructure;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            UpdateStructure();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Unsubscribing keeps peak list events from updating a closed window.
            _batch.PeakList.OnCurrentChanged -= UpdateStructure;
            _batch.PeakList.OnItemModified -= UpdateStructure;
            base.OnClosing(e);
        }

        private void UpdateStructure()
        {
            var peak = _batch.PeakList.Current;
            // A peak without a CAS number skips the lookup and shows the "no structure" label.
            _molData = string.IsNullOrWhiteSpace(peak?.Cas) ? null : ChemicalStructure.Instance.GetMolDataByCas(peak.Cas);
            label.Text = peak == null ? "No current peak"
                : string.IsNullOrEmpty(_molData) ? $"{peak.CompoundName} {peak.Cas}: no structure" : $"{peak.CompoundName} {peak.Cas}";
            panel.Invalidate();
        }

        private void PanelOnPaint(object sender, PaintEventArgs e)
        {
            if (string.IsNullOrEmpty(_molData)) return;
            var rect = panel.ClientRectangle;
            // Leaves a 10-pixel margin on each side, e.g. a 400 x 330 panel is drawn into 380 x
            // 310.
            rect.Inflate(-10, -10);
            ChemicalStructure.Instance.Draw(e.Graphics, _molData, Color.Black, rect);
        }
    }
}
