/*
 * Draws a wavy line across the rect's height, and for SquiggleCircle a small ring on it. Both
 * build their points relative to the rect's top-left and rotate them by rotation degrees about the
 * rect center. They draw only when a pen is given and finish with ResetTransform.
 */
using System.Drawing;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID.GlycanStructure
{
    public class Squiggle:GlycanShape
    {
        public bool NeedsRotation()
        {
            return true;
        }

        public void Draw(Graphics g, Color c, Pen pen, string label, Rectangle rect, int rotation)
        {
            int width = rect.Width / 2;
            int height = rect.Height / 2;

            // Five points for a cardinal spline: top center, W/7 left at a quarter of the height,
            // center, W/7 right at three quarters of the height, and bottom center. For a 35×35
            // rect the x values are 17, 12, 17, 22 and 17.
            Point[] points = {
                new Point(rect.Width/2, 0), 
                new Point(rect.Width/2- rect.Width/7, rect.Height/4),
                new Point(rect.Width/2, rect.Height/2), 
                new Point(rect.Width/2+ rect.Width/7, 3*rect.Height/4), 
                new Point(rect.Width/2, rect.Height) };

            g.TranslateTransform(rect.X + width, rect.Y + height);
            g.RotateTransform(rotation);
            g.TranslateTransform(-width, -height);
            
            if(pen!=null)
                g.DrawCurve(pen, points);

            g.TranslateTransform(0, 0);
            g.ResetTransform();
        }
    }

    public class SquiggleCircle : GlycanShape
    {
        public bool NeedsRotation()
        {
            return true;
        }

        public void Draw(Graphics g, Color c, Pen pen, string label, Rectangle rect, int rotation)
        {
            int width = rect.Width / 2;
            int height = rect.Height / 2;

            Point[] points = {
                new Point(rect.Width/2, 0), 
                new Point(rect.Width/2- rect.Width/7, rect.Height/4),
                new Point(rect.Width/2, rect.Height/2), 
                new Point(rect.Width/2+ rect.Width/7, 3*rect.Height/4), 
                new Point(rect.Width/2, rect.Height) };

            g.TranslateTransform(rect.X + width, rect.Y + height);
            g.RotateTransform(rotation);
            g.TranslateTransform(-width, -height);

            if (pen != null)
            {
                g.DrawCurve(pen, points);

                // The ring is centered on the curve's midpoint and measures 2W/7 by 2H/7. For a
                // 35×35 rect it is a 10×10 ellipse at (12,12), filled white over the curve before
                // its outline is drawn.
                g.FillEllipse(Brushes.White, 
                    rect.Width / 2 - rect.Width / 7,
                    rect.Height / 2 - rect.Height / 7,
                    2 * rect.Width / 7,
                    2 * rect.Height / 7);
                g.DrawEllipse(pen,
                    rect.Width / 2 - rect.Width / 7,
                    rect.Height / 2 - rect.Height / 7,
                    2 * rect.Width / 7,
                    2 * rect.Height / 7);
            }

            g.TranslateTransform(0, 0);
            g.ResetTransform();
        }
    }
}
