using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID
{
    /// <summary>
    /// Control that shows a structure; a glycan structure paints itself into it.
    /// </summary>
    public class MolecularStructureViewer : Control
    {
        public MolecularStructure Structure { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            GlycanStructure.GlycanStructure glycan = Structure as GlycanStructure.GlycanStructure;
            if (glycan != null) glycan.PaintStructure(e.Graphics, this);
        }
    }
}
