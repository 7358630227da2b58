using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// IntRange represents a range between two integer values. Normally this object is
    /// used to represent a section within an array.
    /// </summary>
    public class IntRange
    {
        private int m_min;
        private int m_max;

        /// <summary>
        /// Orders by Min only, so ranges with equal Min compare as equal whatever their Max.
        /// </summary>
        public class MinComparer : IComparer<IntRange>
        {
            public int Compare(IntRange a, IntRange b)
            {
                if (a.m_min == b.m_min)
                    return 0;

                else if (a.m_min >= b.m_min)
                    return 1;

                else
                    return -1;
            }
        }

        /// <summary>
        /// Orders by Max only, so ranges with equal Max compare as equal.
        /// </summary>
        public class MaxComparer : IComparer<IntRange>
        {
            public int Compare(IntRange a, IntRange b)
            {
                if (a.m_max == b.m_max)
                    return 0;

                else if (a.m_max >= b.m_max)
                    return 1;

                else
                    return -1;
            }
        }

        /// <summary>
        /// There is no check that min &lt;= max. The other members assume it.
        /// </summary>
        public IntRange(int min, int max)
        {
            m_min = min;
            m_max = max;
        }

        public int Min { get { return m_min; } }
        public int Max { get { return m_max; } }

        /// <summary>
        /// Number of integer points between Min and Max.
        /// </summary>
        public int NumberOfPoints
        {
            // Both ends are inclusive: [3,7] has 7 - 3 + 1 = 5 points.
            get { return (m_max - m_min + 1); }
        }

        public bool Contains(int value)
        {
            return !(value < m_min || value > m_max);
        }

        /// <summary>
        /// Bounds are inclusive, so [1,3] and [3,5] overlap at 3, while [1,3] and [4,5] do not.
        /// </summary>
        public bool Overlaps(IntRange range)
        {
            bool contains = false;

            if (range.m_min < m_min)
            {
                contains = (range.m_max >= m_min);
            }
            else
            {
                contains = (range.m_min <= m_max);
            }
            return (contains);
        }

        /// <summary>
        /// Determines whether this IntRange and the specified range overlap.
        /// Returns true if they do, otherwise returns false.
        /// </summary>
        public bool Overlaps(int min, int max)
        {
            bool contains = false;

            if (min < m_min)
            {
                contains = (max >= m_min);
            }
            else
            {
                contains = (min <= m_max);
            }
            return (contains);
        }

        /// <summary>
        /// Returns an IntRange object that represents the part that is overlapped
        /// by the specified IntRange. If the specified IntRange doesn't overlap
        /// with this IntRange, then the method returns null.
        /// </summary>
        public IntRange GetOverlap(IntRange range)
        {
            if (range == null)
                return null;

            return GetOverlap(range.Min, range.Max);
        }

        /// <summary>
        /// Returns an IntRange object that represents the part that is overlapped
        /// by the specified range. If the specified range doesn't overlap
        /// with this IntRange, then the method returns null.
        /// </summary>
        public IntRange GetOverlap(int start, int end)
        {
            IntRange r = null;

            // Clips the given range to this one. With this [10,20]: (5,15) gives [10,15], (12,30)
            // gives [12,20], and (21,25) gives null.
            if (start < m_min)
            {
                if (end >= m_min)
                {
                    if (end > m_max)
                        end = m_max;
                    r = new IntRange(m_min, end);
                }
            }
            else if (start <= m_max)
            {
                if (end > m_max)
                    end = m_max;
                r = new IntRange(start, end);
            }

            return r;
        }

        /// <summary>
        /// Returns the union of the current range and specified range.
        /// </summary>
        public IntRange GetUnion(IntRange range)
        {
            if (range == null)
                return null;

            // The result always spans both ranges, including any gap. [1,3] with [7,9] gives
            // [1,9]. This range or the argument itself may be returned instead of a copy; since
            // fields are set only in the constructor, sharing doesn't let one holder change
            // another's range.
            if (range.m_min <= m_min)
            {
                if (range.m_max <= m_max)
                    return new IntRange(range.m_min, m_max);
                else
                    return range;
            }
            else if (range.m_min <= m_max)
            {
                if (range.m_max <= m_max)
                    return this;
                else
                    return new IntRange(m_min, range.m_max);
            }
            else
                return new IntRange(m_min, range.m_max);
        }

        /// <summary>
        /// Returns the union of the current range and specified range.
        /// </summary>
        public IntRange GetUnion(int start, int end)
        {
            // Same rules as the overload above: the result spans from the lower start to the
            // higher end, any gap included. Only the branch where this range covers both ends
            // returns this instance.
            if (start <= m_min)
            {
                if (end <= m_max)
                    return new IntRange(start, m_max);
                else
                    return new IntRange(start, end);
            }
            else if (start <= m_max)
            {
                if (end <= m_max)
                    return this;
                else
                    return new IntRange(m_min, end);
            }
            else
                return new IntRange(m_min, end);
        }
    }
}
