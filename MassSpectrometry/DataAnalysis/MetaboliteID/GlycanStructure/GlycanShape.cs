using System.Drawing;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID.GlycanStructure
{
    /// <summary>
    /// A glycan symbol that draws itself into a rectangle.
    /// </summary>
    public interface GlycanShape
    {
        bool NeedsRotation();
        void Draw(Graphics g, Color c, Pen pen, string label, Rectangle rect, int rotation);
    }

    /// <summary>
    /// Turns glycan text in one notation into a <see cref="GlycanTree"/>.
    /// </summary>
    public interface GlycanParser
    {
        GlycanTree ParseStructureSpec(string structureSpec);
    }
}
