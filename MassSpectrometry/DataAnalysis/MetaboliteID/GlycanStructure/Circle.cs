/*
 * Fills the ellipse inscribed in rect with color c and, when a pen is given, outlines it; no
 * transform is set.
 */
using System.Drawing;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID.GlycanStructure
{
    public class Circle:GlycanShape
    {
        #region GlycanShape Members
        
        public bool NeedsRotation()
        {
            return false;
        }

        public void Draw(Graphics g, Color c, Pen pen, string label, Rectangle rect, int rotation)
        {
            g.FillEllipse(new SolidBrush(c), rect);

            if(pen!=null)
                g.DrawEllipse(pen, rect);
        }

        #endregion
    }
}
