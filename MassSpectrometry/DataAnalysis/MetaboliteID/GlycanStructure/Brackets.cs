/*
 * Draws bracket marks: two square brackets, each a vertical stroke with short end ticks, and a
 * curly brace made of two spline halves that meet at a middle point. Each Draw builds its points
 * relative to the rect's top-left corner. It then sets a translate-rotate-translate transform on g
 * so the figure turns by rotation degrees about the rect's center, and ends with ResetTransform.
 * All three classes report NeedsRotation as true, and nothing is drawn when pen is null.
 */
using System.Drawing;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID.GlycanStructure
{
    public class LeftBracket : GlycanShape
    {
        public bool NeedsRotation()
        {
            return true;
        }

        public void Draw (Graphics g, Color c, Pen pen, string label, Rectangle rect, int rotation)
        {
            int width = rect.Width / 2;
            int height = rect.Height / 2;
            // vertOffset pushes the stroke ends past the tick rows. For a 40×40 rect the points
            // are (24,-10), (20,-10), (20,50) and (24,50), so the bracket spans 1.5 times the rect
            // height, centered on it.
            int vertOffset = (int)(rect.Height * 0.5f);

            Point[] points = { 
                new Point(rect.Width/2+rect.Width/10, -vertOffset + rect.Height/4), 
                new Point(rect.Width/2, -vertOffset + rect.Height/4), 
                new Point(rect.Width/2, vertOffset + rect.Height - rect.Height / 4), 
                new Point(rect.Width/2+rect.Width/10, vertOffset + rect.Height - rect.Height / 4)};

            // Moves the origin to the rect center, rotates there, then shifts back. Local points
            // keep their rect-relative positions while turning about the center.
            g.TranslateTransform(rect.X + width, rect.Y + height);
            g.RotateTransform(rotation);
            g.TranslateTransform(-width, -height);

            if (pen != null)
                g.DrawLines(pen, points);

            g.TranslateTransform(0, 0);
            // Clears every transform on g, including any the caller set before Draw, so later
            // drawing starts from identity.
            g.ResetTransform();
        }
    }

    public class RightBracket : GlycanShape
    {
        public bool NeedsRotation()
        {
            return true;
        }

        public void Draw (Graphics g, Color c, Pen pen, string label, Rectangle rect, int rotation)
        {
            int width = rect.Width / 2;
            int height = rect.Height / 2;
            int vertOffset = (int)(rect.Height * 0.5f);

            // Same outline as LeftBracket, but the ticks point toward smaller x, W/10 to the left
            // of the stroke.
            Point[] points = { 
                new Point(rect.Width/2-rect.Width/10, -vertOffset + rect.Height/4), 
                new Point(rect.Width/2, -vertOffset + rect.Height/4), 
                new Point(rect.Width/2, vertOffset + rect.Height - rect.Height / 4), 
                new Point(rect.Width/2-rect.Width/10, vertOffset + rect.Height - rect.Height / 4)};

            g.TranslateTransform(rect.X + width, rect.Y + height);
            g.RotateTransform(rotation);
            g.TranslateTransform(-width, -height);

            if (pen != null)
                g.DrawLines(pen, points);

            g.TranslateTransform(0, 0);
            g.ResetTransform();
        }
    }

    public class LeftCurlyBracket : GlycanShape
    {
        public bool NeedsRotation()
        {
            return true;
        }

        public void Draw(Graphics g, Color c, Pen pen, string label, Rectangle rect, int rotation)
        {
            int width = rect.Width / 2;
            int height = rect.Height / 2;

            // The two curves meet at (W/2, H/2) with their outer ends W/4 to the right. Unlike the
            // square brackets, the brace stays within 0..H vertically.
            Point[] points1 = {
                new Point(rect.Width/2 + 2*rect.Width/8, 0), 
                new Point(rect.Width/2 + rect.Width/8, rect.Height/10),
                new Point(rect.Width/2 + rect.Width/8, 4*rect.Height/10), 
                new Point(rect.Width/2, rect.Height/2)};
            Point[] points2 = {
                new Point(rect.Width/2, rect.Height/2), 
                new Point(rect.Width/2 + rect.Width/8, 6*rect.Height/10),
                new Point(rect.Width/2 + rect.Width/8, 9*rect.Height/10), 
                new Point(rect.Width/2 + 2*rect.Width/8, rect.Height)};

            g.TranslateTransform(rect.X + width, rect.Y + height);
            g.RotateTransform(rotation);
            g.TranslateTransform(-width, -height);

            if (pen != null)
            {
                g.DrawCurve(pen, points1);
                g.DrawCurve(pen, points2);
            }

            g.TranslateTransform(0, 0);
            g.ResetTransform();
        }
    }
}
