/*
 * Draws filled triangles in rect-local coordinates, turned by rotation degrees about the rect
 * center, and resets the transform afterward. Triangle points up with its base on the bottom edge,
 * and RotatedTriangle points right from the left edge. Outlines appear only when a pen is given.
 */
using System.Drawing;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID.GlycanStructure
{
    public class Triangle:GlycanShape
    {
        public bool NeedsRotation()
        {
            return false;
        }

        public void Draw(Graphics g, Color c, Pen pen, string label, Rectangle rect, int rotation)
        {
            int width = rect.Width / 2;
            int height = rect.Height / 2;
            // The apex is at top center and the base corners at the rect's bottom-left and
            // bottom-right.
            Point[] points = { 
                new Point(rect.Width / 2, 0), 
                new Point(0, rect.Height), 
                new Point(rect.Width, rect.Height) };

            g.TranslateTransform(rect.X + width, rect.Y + height);
            g.RotateTransform(rotation);
            g.TranslateTransform(-width, -height);
            g.FillPolygon(new SolidBrush(c), points);

            if(pen!=null)
                g.DrawPolygon(pen, points);

            g.TranslateTransform(0, 0);
            g.ResetTransform();
        }
    }

    public class RotatedTriangle : GlycanShape
    {
        public bool NeedsRotation()
        {
            return true;
        }

        public void Draw(Graphics g, Color c, Pen pen, string label, Rectangle rect, int rotation)
        {

            int width = rect.Width / 2;
            int height = rect.Height / 2;
            // The tip sits at the middle of the right edge; for a 40×40 rect the points are (0,0),
            // (40,20) and (0,40). Of the two triangles, only this one reports NeedsRotation as
            // true.
            Point[] points = { 
                new Point(0,0), 
                new Point(rect.Width , rect.Height/2), 
                new Point(0, rect.Height) };

            g.TranslateTransform(rect.X + width, rect.Y + height);
            g.RotateTransform(rotation);
            g.TranslateTransform(-width, -height);
            g.FillPolygon(new SolidBrush(c), points);

            if(pen!=null)
                g.DrawPolygon(pen, points);

            g.TranslateTransform(0, 0);
            g.ResetTransform();
        }
    }
}
