/*
 * Draws square symbols in absolute rect coordinates with no transform. Square fills and outlines
 * the whole rect, and DiagonalSquare splits it along the diagonal from top-left to bottom-right.
 */
using System.Drawing;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID.GlycanStructure
{
    public class Square:GlycanShape
    {
        public bool NeedsRotation()
        {
            return false;
        }

        public void Draw(Graphics g, Color c, Pen pen, string label, Rectangle rect, int rotation)
        {
            g.FillRectangle(new SolidBrush(c), rect);

            if(pen!=null)
                g.DrawRectangle(pen, rect);
        }
    }

    public class DiagonalSquare : GlycanShape
    {
        public bool NeedsRotation()
        {
            return false;
        }

        public void Draw(Graphics g, Color c, Pen pen, string label, Rectangle rect, int rotation)
        {
            int width = rect.Width / 2;
            int height = rect.Height / 2;

            // The upper-right triangle takes color c. The lower-left one, painted second, is
            // white, and both outlines trace the shared diagonal.
            Point[] points1 = {
                new Point(rect.X, rect.Y),
                new Point(rect.X + rect.Width, rect.Y),
                new Point(rect.X + rect.Width, rect.Y + rect.Height) };
            g.FillPolygon(new SolidBrush(c), points1);
            if (pen != null)
                g.DrawPolygon(pen, points1);

            Point[] points2 = {
                new Point(rect.X, rect.Y),
                new Point(rect.X, rect.Y + rect.Height),
                new Point(rect.X + rect.Width, rect.Y + rect.Height) };
            g.FillPolygon(new SolidBrush(Color.White), points2);
            if (pen != null)
                g.DrawPolygon(pen, points2);
        }
    }
}
