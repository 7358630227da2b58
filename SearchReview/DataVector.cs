/*
 * Double-precision 2D vector that formats to three decimals and scales by a number.
 */
using System;

namespace SearchReview
{
    public struct DataVector
    {
        public double X;
        public double Y;

        public override string ToString()
        {
            return $"{X:F3} {Y:F3}";
        }
        public DataVector(Double x, Double y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// Scales both components; e.g. (2, 3) * 0.5 gives (1, 1.5).
        /// </summary>
        public static DataVector operator *(DataVector vector, Double value)
        {
            return new DataVector(vector.X * value, vector.Y * value);
        }
    }
}
