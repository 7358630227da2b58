/*
 * Computes sums and index searches over indexed (x, y) points that a derived class supplies
 * through GetX, GetY and Length, and the searches rely on x ascending with index. The total of all
 * y is cached on first read. Range sums scan from a caller-held index hint, which is moved to
 * where the range begins so that calls with rising ranges start near their data. Nearest-point
 * lookup builds on the left-of search, which narrows recursively toward the last point below x.
 */
using System;

namespace BasicTypes
{
    using Agilent.MassSpectrometry.DataAnalysis;
    using Mathematics;

    public abstract class OrderedXY
    {
        /// <summary>
        /// A negative value means the total has not been computed yet; once a non-negative total is
        /// stored, it is returned even if the points change later.
        /// </summary>
        private float _summedIntensity = -1;

        public OrderedXY()
        {
        }

        // returns SummedIntensity
        public float SummedIntensity
        {
            get
            {
                if (_summedIntensity < 0)
                {
                    double height = 0;
                    int len = Length;
                    for (int i = 0; i < len; i++)
                    {
                        height += GetY(i);
                    }
                    _summedIntensity = (float)height;
                }

                return _summedIntensity;
            }
        }

        /// <summary>
        /// Sums y for points with Min &lt;= x &lt;= Max and writes back the index of the first
        /// point with x &gt;= Min. Example: with x = 1, 2, 3, 4, 5, range [2.5, 4] and hint 0, the
        /// forward scan stops at x = 3, index 2 is written back, and y at x = 3 and x = 4 are
        /// summed.
        /// </summary>
        public float SumIntensity(RangeDouble range, ref int intialStartingIndex)
        {
            float searchRangeMin = (float)range.Min;
            float searchRangeMax = (float)range.Max;
            // An empty or reversed range is rejected with an exception.
            if (searchRangeMax <= searchRangeMin)
            {
                throw new Exception("");
            }
            int length = Length;
            if (length == 0)
            {
                // cannot find
                return 0;
            }
            if (intialStartingIndex > length - 1)
            {
                intialStartingIndex = length - 1;
            }
            if (intialStartingIndex < 0)
            {
                intialStartingIndex = 0;
            }
            int searchMinI = intialStartingIndex;

            int searchMaxI;
            if (this.GetX(intialStartingIndex) > searchRangeMin)
            {
                searchMinI = 0;
                // search backwards
                for (searchMaxI = intialStartingIndex; searchMaxI >= 0; searchMaxI--)
                {
                    if (this.GetX(searchMaxI) < searchRangeMin)
                    {
                        searchMinI = searchMaxI + 1;
                        break;
                    }
                }
            }
            else if (this.GetX(intialStartingIndex) < searchRangeMin)
            {
                // If no point lies above Min, the start stays at Length, so the sum is 0.
                searchMinI = length;
                // search forwards
                for (int i = intialStartingIndex; i < length; i++)
                {
                    if (this.GetX(i) > searchRangeMin)
                    {
                        // Step back one when the previous x equals Min exactly, so that a point
                        // lying on Min is included.
                        searchMinI = i == 0 ? 0 : (this.GetX(i - 1) < searchRangeMin ? i : i - 1);
                        break;
                    }
                }
            }
            intialStartingIndex = searchMinI;

            double summedHeight = 0;
            for (int i = searchMinI; i < length; i++)
            {
                if (this.GetX(i) > searchRangeMax)
                {
                    break;
                }
                summedHeight += this.GetY(i);
            }

            return (float)summedHeight;
        }

        public abstract double GetX(int index); // index -> xValue
        public abstract float GetY(int index); // index -> yValue
        public abstract int Length { get; }

        /// <summary>
        /// Returns the last index whose x is strictly below the argument. It returns -1 when the
        /// first x is already at or above the argument, and Length - 1 when every x is below it; in
        /// that middle case the last point is known not to qualify, so the search covers 0 to
        /// Length - 2.
        /// </summary>
        public int GetIndexLeftOf(float x)
        {
            if (this.GetX(0) >= x)
            {
                return -1;
            }
            if (this.GetX(this.Length - 1) < x)
            {
                return (this.Length - 1);
            }
            int iStart = 0;
            int iEnd = this.Length - 2;
            return this.BinarySearch(iStart, iEnd, x);
        }

        /// <summary>
        /// Ties go to the right point: with x values 10 and 12 and x = 11, the result is the index
        /// of 12. An x before the first point gives 0.
        /// </summary>
        public int GetNearestIndex(float x)
        {
            int index = this.GetIndexLeftOf(x);
            if (index < 0)
            {
                index = 0;
            }
            if (index == (this.Length - 1))
            {
                return (this.Length - 1);
            }
            float x0 = (float)this.GetX(index);
            float x1 = (float)this.GetX(index + 1);
            if ((x - x0) >= (x1 - x))
            {
                return index + 1;
            }
            return index;
        }

        /// <summary>
        /// Keeps the x at iStart below the target while halving the span. Once the ends are at most
        /// one apart, it returns iEnd if its x is also below the target, and iStart otherwise.
        /// </summary>
        private int BinarySearch(int iStart, int iEnd, float x)
        {
            int result = -2;
            if ((iEnd - iStart) < 2)
            {
                if (this.GetX(iEnd) < x)
                {
                    return iEnd;
                }
                return iStart;
            }
            int iMid = (iStart + iEnd) / 2;
            float xCenter = (float)this.GetX(iMid);
            if (xCenter < x)
            {
                result = this.BinarySearch(iMid, iEnd, x);
            }
            else if (xCenter == x)
            {
                // On an exact hit the search goes on left of iMid, so equal neighbours are
                // skipped and the result stays strictly below x.
                result = this.BinarySearch(iStart, iMid, x);
            }
            else
            {
                result = this.BinarySearch(iStart, iMid, x);
            }
            return result;
        }

        public RangeDouble XRange
        {
            get
            {
                double startMz = this.GetX(0);
                double endMz = this.GetX(this.Length - 1);
                return new RangeDouble(startMz, endMz);
            }
        }
    }
}
