using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lanraren.Grid;

namespace SearchReview
{
    /// <summary>
    /// Assigns a well-known compound to the selected peaks: the enabled compounds of
    /// WellKnownCompoundList by RI; Set (or a double click) gives each selected peak the current
    /// row's name, CAS, formula, MW and RI as a manual hit.
    /// The chromatogram window opens it modeless at the cursor.
    /// </summary>
    public class FormSetKnownCompound : FormWithSettings
    {
        private readonly Batch _batch;
        private readonly Grid grid = new Grid { Name = "grid", Dock = DockStyle.Fill };

        public FormSetKnownCompound(Batch batch)
        {
            _batch = batch;
            Text = "Set well known compound";
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(300, 200);

            var panelButtons = new Panel { Dock = DockStyle.Bottom, Height = 29 };
            var btSet = new Button { Name = "btSet", Text = "Set", Location = new Point(3, 3), UseVisualStyleBackColor = true };
            var btCancel = new Button { Text = "Cancel", Location = new Point(84, 3), UseVisualStyleBackColor = true };
            btSet.Click += (sender, e) => SetCompound();
            btCancel.Click += (sender, e) => Close();
            panelButtons.Controls.AddRange(new Control[] { btSet, btCancel });
            Controls.Add(grid);
            Controls.Add(panelButtons);
            grid.SetupColumns<WellKnownCompound>(false);
            grid.CellDoubleClick += (sender, e) => SetCompound();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            grid.SetItems(WellKnownCompoundList.FromCache().Where(c => c.Enabled).OrderBy(c => c.RetentionIndex));
        }

        private void SetCompound()
        {
            var compound = grid.GetCurrentItem<WellKnownCompound>();
            if (compound == null) return;
            foreach (var peak in _batch.PeakList.Selection.Where(p => p != null).ToArray())
            {
                // The hit found by the search no longer applies.
                peak.AcceptHit(null);
                peak.Name = compound.Name;
                peak.CompoundName = compound.Name;
                peak.Cas = compound.Cas;
                peak.Formula = compound.Formula;
                peak.Mw = compound.MolWeight;
                peak.LibRi = compound.RetentionIndex;
                peak.IsManualHit = true;
            }
            Close();
        }
    }
}
