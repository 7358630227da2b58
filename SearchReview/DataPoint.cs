/*
 * Double-precision 2D point with text formatting, whole-number shifting and conversion to a
 * drawing PointF.
 */
using System;
using System.Drawing;

namespace SearchReview
{
    public struct DataPoint
    {
        public Double X;
        public Double Y;

        public override string ToString()
        {
            return $"{X:F3} {Y:F3}";
        }

        public DataPoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        public void Offset(Int32 dx, Int32 dy)
        {
            X += dx;
            Y += dy;
        }

        public PointF ToPointF()
        {
            // Narrowing to Single drops precision beyond about seven significant digits.
            return new PointF((Single)X, (Single)Y);
        }

    }
}
