/*
 * Draws diamond symbols whose corners sit at the midpoints of rect's four edges. Diamond fills the
 * whole figure with color c. The four half variants split it along the vertical or horizontal axis
 * into two triangles, fill the half named by the class with c and the other with white, and
 * outline both when a pen is given. All of them work in absolute coordinates taken from rect, set
 * no transform on g and report NeedsRotation as false.
 */
using System.Drawing;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID.GlycanStructure
{
    public class Diamond:GlycanShape
    {
        public bool NeedsRotation()
        {
            return false;
        }

        public void Draw(Graphics g, Color c, Pen pen, string label, Rectangle rect, int rotation)
        {
            // The halves use integer division. For a 41×41 rect at (0,0) the corners fall at
            // (20,0), (41,20), (20,41) and (0,20), so an odd size leaves the diamond one pixel off
            // center.
            int width = rect.Width / 2;
            int height = rect.Height / 2;

            Point[] points = {
                new Point(rect.X + width, rect.Y),
                new Point(rect.X + rect.Width, rect.Y + height),
                new Point(rect.X + width, rect.Y + rect.Height),
                new Point(rect.X, rect.Y + height) };
            g.FillPolygon(new SolidBrush(c), points);

            if(pen!=null)
                g.DrawPolygon(pen, points);
        }
    }

    public class LeftHalfDiamond : GlycanShape
    {
        public bool NeedsRotation()
        {
            return false;
        }

        public void Draw(Graphics g, Color c, Pen pen, string label, Rectangle rect, int rotation)
        {
            int width = rect.Width / 2;
            int height = rect.Height / 2;

            // The right triangle (top, right and bottom corners) is painted white first. The left
            // triangle in color c follows, and both outlines trace the shared vertical edge.
            Point[] points1 = {
                new Point(rect.X + width, rect.Y),
                new Point(rect.X + rect.Width, rect.Y + height),
                new Point(rect.X + width, rect.Y + rect.Height) };
            g.FillPolygon(new SolidBrush(Color.White), points1);
            if (pen != null)
                g.DrawPolygon(pen, points1);

            Point[] points2 = {
                new Point(rect.X + width, rect.Y),
                new Point(rect.X, rect.Y + height),
                new Point(rect.X + width, rect.Y + rect.Height) };
            g.FillPolygon(new SolidBrush(c), points2);
            if (pen != null)
                g.DrawPolygon(pen, points2);
        }
    }

    public class RightHalfDiamond : GlycanShape
    {
        public bool NeedsRotation()
        {
            return false;
        }

        public void Draw(Graphics g, Color c, Pen pen, string label, Rectangle rect, int rotation)
        {
            int width = rect.Width / 2;
            int height = rect.Height / 2;

            // Mirror of LeftHalfDiamond: the right triangle gets color c and the left one white.
            Point[] points1 = {
                new Point(rect.X + width, rect.Y),
                new Point(rect.X + rect.Width, rect.Y + height),
                new Point(rect.X + width, rect.Y + rect.Height) };
            g.FillPolygon(new SolidBrush(c), points1);
            if (pen != null)
                g.DrawPolygon(pen, points1);

            Point[] points2 = {
                new Point(rect.X + width, rect.Y),
                new Point(rect.X, rect.Y + height),
                new Point(rect.X + width, rect.Y + rect.Height) };
            g.FillPolygon(new SolidBrush(Color.White), points2);
            if (pen != null)
                g.DrawPolygon(pen, points2);
        }
    }

    public class TopHalfDiamond : GlycanShape
    {
        public bool NeedsRotation()
        {
            return false;
        }

        public void Draw(Graphics g, Color c, Pen pen, string label, Rectangle rect, int rotation)
        {
            int width = rect.Width / 2;
            int height = rect.Height / 2;

            // The triangle above the horizontal midline gets color c; the one below it is white.
            Point[] points1 = {
                new Point(rect.X + width, rect.Y),
                new Point(rect.X + rect.Width, rect.Y + height),
                new Point(rect.X, rect.Y + height) };
            g.FillPolygon(new SolidBrush(c), points1);
            if (pen != null)
                g.DrawPolygon(pen, points1);

            Point[] points2 = {
                new Point(rect.X + rect.Width, rect.Y + height),
                new Point(rect.X + width, rect.Y + rect.Height),
                new Point(rect.X, rect.Y + height) };
            g.FillPolygon(new SolidBrush(Color.White), points2);
            if (pen != null)
                g.DrawPolygon(pen, points2);
        }
    }

    public class BottomHalfDiamond : GlycanShape
    {
        public bool NeedsRotation()
        {
            return false;
        }

        public void Draw(Graphics g, Color c, Pen pen, string label, Rectangle rect, int rotation)
        {
            int width = rect.Width / 2;
            int height = rect.Height / 2;

            // Same split as TopHalfDiamond with the colors swapped: the top is white and the
            // bottom is c.
            Point[] points1 = {
                new Point(rect.X + width, rect.Y),
                new Point(rect.X + rect.Width, rect.Y + height),
                new Point(rect.X, rect.Y + height) };
            g.FillPolygon(new SolidBrush(Color.White), points1);
            if (pen != null)
                g.DrawPolygon(pen, points1);

            Point[] points2 = {
                new Point(rect.X + rect.Width, rect.Y + height),
                new Point(rect.X + width, rect.Y + rect.Height),
                new Point(rect.X, rect.Y + height) };
            g.FillPolygon(new SolidBrush(c), points2);
            if (pen != null)
                g.DrawPolygon(pen, points2);
        }
    }
}
