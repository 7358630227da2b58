/*
 * Draws a five-pointed star and a labeled pentagon inside rect, rotated about the rect center.
 * Outer vertices lie on the ellipse through the rect's edge midpoints, at 90°, 18°, -54°, -126°
 * and 162°, using the cached sines and cosines. The star adds inner vertices between them, while
 * Pentangle writes its label centered and scaled to fit the width.
 */
using System;
using System.Drawing;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID.GlycanStructure
{
    public class Star:GlycanShape
    {
        public bool NeedsRotation()
        {
            return false;
        }

        /// <summary>
        /// Sines and cosines of 18° and 54°, the angles of the outer tips from horizontal. phi =
        /// 2·cos 36° is the golden ratio, about 1.618.
        /// </summary>
        private static float cos18 = (float)Math.Cos(Math.PI / 10);
        private static float sin18 = (float)Math.Sin(Math.PI / 10);
        private static float cos54 = (float)Math.Cos(3 * Math.PI / 10);
        private static float sin54 = (float)Math.Sin(3 * Math.PI / 10);
        private static float phi = (float)(2 * Math.Cos(Math.PI / 5));

        public void Draw(Graphics g, Color c, Pen pen, string label, Rectangle rect, int rotation)
        {
            int centerx = rect.Width / 2;
            int centery = rect.Height / 2;
            // The inner radius is about 0.382·centery, so 19.1 for a rect 100 high. It is applied
            // on both axes, so the inner vertices do not stretch with the width.
            float innerRad = centery * (phi - 1) / phi;


            // Alternates outer and inner vertices clockwise from the top; "centery - centery *
            // -sin54" puts the two lower tips below center. For a 100×100 rect the first outer
            // tips are (50,0) and (97.6,34.5).
            PointF[] points = {
                new PointF(centerx, 0),
                new PointF(centerx + innerRad * cos54, centery - innerRad * sin54),
                new PointF(centerx + centerx * cos18, centery - centery * sin18),
                new PointF(centerx + innerRad * cos18, centery + innerRad * sin18),
                new PointF(centerx + centerx * cos54, centery - centery * -sin54),
                new PointF(centerx, centery + innerRad),
                new PointF(centerx + centerx * -cos54, centery - centery * -sin54),
                new PointF(centerx - innerRad * cos18, centery + innerRad * sin18),
                new PointF(centerx + centerx * -cos18, centery - centery * sin18),
                new PointF(centerx - innerRad*cos54, centery - innerRad * sin54)};

            g.TranslateTransform(rect.X + centerx, rect.Y + centery);
            g.RotateTransform(rotation);
            g.TranslateTransform(-centerx, -centery);

            g.FillPolygon(new SolidBrush(c), points);

            if(pen!=null)
                g.DrawPolygon(pen, points);

            g.TranslateTransform(0, 0);
            g.ResetTransform();
        }
    }

    public class Pentangle : GlycanShape
    {
        public bool NeedsRotation()
        {
            return false;
        }

        private static float cos18 = (float)Math.Cos(Math.PI / 10);
        private static float sin18 = (float)Math.Sin(Math.PI / 10);
        private static float cos54 = (float)Math.Cos(3 * Math.PI / 10);
        private static float sin54 = (float)Math.Sin(3 * Math.PI / 10);
        private static float phi = (float)(2 * Math.Cos(Math.PI / 5));

        public void Draw(Graphics g, Color c, Pen pen, string label, Rectangle rect, int rotation)
        {
            int centerx = rect.Width / 2;
            int centery = rect.Height / 2;
            float innerRad = centery * (phi - 1) / phi;


            // Only the five outer tips, placed as in Star, which together make a pentagon.
            PointF[] points = {
                new PointF(centerx, 0),
                new PointF(centerx + centerx * cos18, centery - centery * sin18),
                new PointF(centerx + centerx * cos54, centery - centery * -sin54),
                new PointF(centerx + centerx * -cos54, centery - centery * -sin54),
                new PointF(centerx + centerx * -cos18, centery - centery * sin18)};

            g.TranslateTransform(rect.X + centerx, rect.Y + centery);
            g.RotateTransform(rotation);
            g.TranslateTransform(-centerx, -centery);

            g.FillPolygon(new SolidBrush(c), points);
            Font font = new Font(FontFamily.GenericSansSerif, 12.0f, FontStyle.Regular);
            
            if (pen != null)
                g.DrawPolygon(pen, points);

            // Measures at 12 points first so the rescale below is proportional. For example, a
            // label 60 wide in a rect 50 wide gets 12·40/60 = 8 points.
            SizeF size = g.MeasureString(label, font);

            // Scales the font so the label spans 80% of rect width. A label that measures zero
            // width keeps the default size.
            if (size.Width > 0)
                font = new Font(FontFamily.GenericSansSerif, 12.0f * (rect.Width * 0.8f) / size.Width, FontStyle.Regular);

            size = g.MeasureString(label, font);

            // Drawn in the rotated local coordinates, centered in the rect whether or not a pen is
            // given.
            g.DrawString(label, font, Brushes.Black, (rect.Width - size.Width)/ 2, (rect.Height - size.Height) / 2);
             
            g.TranslateTransform(0, 0);
            g.ResetTransform();
        }
    }
}
