/*
 * Event data that carries the two end points of a line as four read-only coordinates, together
 * with the matching handler delegate.
 */
using System;

namespace SearchReview
{
    public class DrawLineEventArgs : EventArgs {
        public DrawLineEventArgs(double x1, double y1, double x2, double y2)
        {
            X1 = x1;
            Y1 = y1;
            X2 = x2;
            Y2 = y2;
        }

        public double X1 { get; }

        public double Y1 { get; }

        public double X2 { get; }

        public double Y2 { get; }
    }
    public delegate void DrawLineEventHandler(object sender, DrawLineEventArgs e);
}
