using System;

namespace SearchReview
{
    /// <summary>
    /// Rectangle in data coordinates from point 1 (X1, Y1) to point 2 (X2, Y2), which may lie
    /// either way round (a drag to the left); Left/Right/Bottom/Top and the sizes are ordered.
    /// </summary>
    public struct DataRect
    {
        public static readonly DataRect Empty = new DataRect();

        public double X1;
        public double Y1;
        public double X2;
        public double Y2;

        public DataRect(double x1, double y1, double x2, double y2)
        {
            X1 = x1;
            Y1 = y1;
            X2 = x2;
            Y2 = y2;
        }

        public DataRect(DataPoint dataPoint1, DataPoint dataPoint2) : this(dataPoint1.X, dataPoint1.Y, dataPoint2.X, dataPoint2.Y) { }

        public DataPoint DataPoint1
        {
            get => new DataPoint(X1, Y1);
            set { X1 = value.X; Y1 = value.Y; }
        }

        public DataPoint DataPoint2
        {
            get => new DataPoint(X2, Y2);
            set { X2 = value.X; Y2 = value.Y; }
        }

        public double Left => Math.Min(X1, X2);
        public double Right => Math.Max(X1, X2);
        public double Bottom => Math.Min(Y1, Y2);
        public double Top => Math.Max(Y1, Y2);
        public double Width => Right - Left;
        public double Height => Top - Bottom;

        public DataRange XRange => new DataRange(X1, X2);
        public bool IsZeroAndEmpty => X1 == 0 && Y1 == 0 && X2 == 0 && Y2 == 0;

        public DataRect NormalizedX()
        {
            return new DataRect(Math.Min(X1, X2), Y1, Math.Max(X1, X2), Y2);
        }

        public DataRect Normalized()
        {
            return new DataRect(Math.Min(X1, X2), Math.Min(Y1, Y2), Math.Max(X1, X2), Math.Max(Y1, Y2));
        }

        public void Offset(double dx, double dy)
        {
            X1 += dx;
            X2 += dx;
            Y1 += dy;
            Y2 += dy;
        }

        /// <summary>
        /// Scales the rectangle about center by ratio, per axis; an axis is not made smaller than
        /// minSize.
        /// </summary>
        public void Multiply(DataPoint center, DataVector ratio, DataSize minSize)
        {
            var rx = Width > 0 && Width * ratio.X < minSize.Width ? minSize.Width / Width : ratio.X;
            var ry = Height > 0 && Height * ratio.Y < minSize.Height ? minSize.Height / Height : ratio.Y;
            X1 = center.X + (X1 - center.X) * rx;
            X2 = center.X + (X2 - center.X) * rx;
            Y1 = center.Y + (Y1 - center.Y) * ry;
            Y2 = center.Y + (Y2 - center.Y) * ry;
        }

        public override string ToString()
        {
            return $"{X1:F3} {Y1:F3} {X2:F3} {Y2:F3}";
        }
    }
}
