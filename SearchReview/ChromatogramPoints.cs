/*
 * Holds a sampled curve as parallel X and Y arrays, with cached bounds in MinMax that each loading
 * path refreshes through UpdateMinMax. Data arrives as raw arrays, as a space-joined pair of
 * base64 strings, or as the sum of other curves. InterpolatedY, NearestIndexBy and LowestY
 * binary-search Xs, so they expect X values in ascending order. ReduceDataRate and BunchArray
 * shrink dense data by averaging runs of neighbouring samples.
 */
using MoreLinq;
using System;
using System.Linq;
using static SearchReview.Base64Converter;

namespace SearchReview
{
    public class ChromatogramPoints : ICloneable
    {
        public double[] Xs;
        public double[] Ys;
        /// <summary>
        /// X1/X2 span Xs and Y1/Y2 span Ys; they keep their previous values whenever there is no
        /// data.
        /// </summary>
        public DataRect MinMax;

        public ChromatogramPoints() { }
        public ChromatogramPoints(string base64)
        {
            Base64 = base64;
        }
        /// <summary>
        /// Null, empty or whitespace input gives null instead of an object.
        /// </summary>
        public static ChromatogramPoints CreateChromatogramPoints(string base64)
        {
            if (!string.IsNullOrWhiteSpace(base64))
            {
                return new ChromatogramPoints(base64);
            }
            return null;
        }

        public ChromatogramPoints(double[] xs, double[] ys, string description = null)
        {
            Xs = xs;
            // Ys is copied into a new array while Xs keeps the caller's array, so later changes to
            // the caller's xs show through.
            Ys = Array.ConvertAll(ys, new Converter<double, double>(y => y));
            Description = description;
            UpdateMinMax();
        }

        public string Description { get; set; }
        /// <summary>
        /// Builds a new array on every access and pairs values by position; entries past the end of
        /// the shorter array are dropped.
        /// </summary>
        public DataPoint[] DataPoints => Xs.Zip(Ys, (x, y) => new DataPoint(x, y)).ToArray();

        public string Base64
        {
            get => Xs.ToBase64() + " " + Ys.ToBase64();
            set
            {
                // Clearing the arrays leaves MinMax at its previous values.
                if (string.IsNullOrWhiteSpace(value))
                {
                    Xs = null;
                    Ys = null;
                }
                else
                {
                    // Expects the X and Y encodings separated by a space, as the getter writes
                    // them.
                    string[] p = value.Split(' ');
                    Xs = Base64ToDoubleArray(p[0]);
                    Ys = Base64ToDoubleArray(p[1]);
                    UpdateMinMax();
                }
            }
        }

        /// <summary>
        /// Description is not carried over to the copy.
        /// </summary>
        public Object Clone()
        {
            var p = new ChromatogramPoints
            {
                Xs = (double[])Xs.Clone(),
                Ys = (double[])Ys.Clone()
            };
            p.UpdateMinMax();
            return p;
        }

        /// <summary>
        /// Linear interpolation between the samples around x: with Xs {0,1,2} and Ys {10,20,40}, x
        /// = 1.4 finds nearest index 1, uses segment 1..2 and returns 20 + 20 × 0.4 = 28. Past the
        /// last X the last Y is returned; below the first X the first segment is extended, so x =
        /// -1 gives 0.
        /// </summary>
        public double InterpolatedY(double x)
        {
            if (Xs == null || Ys == null || DataPoints.Length == 0)
            {
                return 0;
            }
            int i = NearestIndexBy(x);
            if (i < 0) { i = 0; }
            if (i >= DataPoints.Length) { i = DataPoints.Length - 1; }
            var nextX = Xs[i];
            if (Math.Abs(x - nextX) < 1e-9)
            {
                return Ys[i];
            }
            // The nearest sample may lie right of x; stepping back makes i the left end of the
            // segment.
            if (nextX > x)
            {
                i--;
            }
            if (i < 0) { i = 0; }
            if (i >= DataPoints.Length) { i = DataPoints.Length - 1; }
            if (i + 1 >= Xs.Length) return Ys[i];
            double x0 = Xs[i];
            double x1 = Xs[i + 1];
            if (Math.Abs(x1 - x0) < 1e-9) return Ys[i];

            double y0 = Ys[i];
            double y1 = Ys[i + 1];
            return y0 + (y1 - y0) / (x1 - x0) * (x - x0);
        }

        public bool HasData()
        {
            return (Xs != null && Xs.Length > 0);
        }
        /// <summary>
        /// Clamps to index 0 or the last index outside the range, and an empty Xs gives 0; for a
        /// miss, the complement of BinarySearch's result yields the neighbours i0 and i1 on either
        /// side, and a tie goes to i1.
        /// </summary>
        public int NearestIndexBy(double x)
        {
            int i = Array.BinarySearch(Xs, x);
            if (i == -1)
                return 0;
            if (i == -Xs.Length - 1)
                return Xs.Length - 1;
            if (i >= 0)
            {
                return i;
            }
            int i0 = ~i - 1;
            int i1 = ~i;
            return (x - Xs[i0] < Xs[i1] - x) ? i0 : i1;
        }
        public double LowestY(double x0, double x1)
        {
            int i0 = NearestIndexBy(x0);
            int i1 = NearestIndexBy(x1);
            // The sample at i1 is left out, unless the bounds fall on the same sample or are
            // reversed; then the sample at i0 stands alone.
            return Ys.Skip(i0).Take(Math.Max(i1 - i0, 1)).Min();
        }

        private void UpdateMinMax()
        {
            if (!HasData())
            {
                return;
            }
            MinMax.X1 = Xs.Min();
            MinMax.X2 = Xs.Max();
            MinMax.Y1 = Ys.Min();
            MinMax.Y2 = Ys.Max();
        }

        /// <summary>
        /// Adds the Y values of samples whose X values are exactly equal, then sorts by X:
        /// (0,1),(1,2) plus (1,3),(2,4) give (0,1),(1,5),(2,4).
        /// </summary>
        public static ChromatogramPoints Sum(ChromatogramPoints[] points)
        {
            var sump = points.SelectMany(p => p.DataPoints).GroupBy(p => p.X)
                .Select(g => new { k = g.Key, v = g.Sum(p => p.Y) }).OrderBy(p => p.k).ToArray();

            var newpoints = new ChromatogramPoints(sump.Select(p => p.k).ToArray(), sump.Select(p => p.v).ToArray());
            newpoints.UpdateMinMax();
            return newpoints;
        }

        /// <summary>
        /// The X span times 60, rounded, is the divisor for the points-per-unit rate, and data is
        /// reduced only when that rate is at least twice the target. Example: span 10 gives 600,
        /// 12000 points give rate 20, and target 5 then yields bunches of 4 and 3000 points.
        /// </summary>
        public void ReduceDataRate(int desiredDataRate)
        {
            var minutes = (int)Math.Round(MinMax.Width * 60.0);
            if (minutes < 1 || desiredDataRate < 1) return;

            var dataRate = (int)Math.Round((double)DataPoints.Length / minutes);
            if (dataRate >= (desiredDataRate * 2))
            {
                int bunchSize = dataRate / desiredDataRate;
                Xs = BunchArray(Xs, bunchSize);
                Ys = BunchArray(Ys, bunchSize);
                UpdateMinMax();
            }
        }
        /// <summary>
        /// Averages each run of bunchSize values into one value; a shorter tail run is averaged
        /// over its own count, so 10 values in bunches of 4 give 3 results.
        /// </summary>
        public static double[] BunchArray(double[] array, int bunchSize)
        {
            var destArray = new double[(int)(Math.Ceiling((double)array.Length / bunchSize))];
            int destIndex = 0;
            for (int sourceIndex = 0; sourceIndex < array.Length; sourceIndex += bunchSize)
            {
                double sum = 0.0;
                int count = 0;
                for (int i = 0; i < bunchSize && sourceIndex + i < array.Length; i++)
                {
                    sum += array[sourceIndex + i];
                    count++;
                }
                destArray[destIndex++] = sum / count;
            }
            return destArray;
        }
    }

}
