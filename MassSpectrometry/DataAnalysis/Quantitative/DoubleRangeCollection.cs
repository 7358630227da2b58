using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Represents an collection DoubleRanges.
    /// </summary>
    public class DoubleRangeCollection
    {
        // The DoubleRanges in this collection.
        private List<DoubleRange> m_ranges;

        /// <summary>
        /// DoubleRangeCollection ctor
        /// </summary>
        public DoubleRangeCollection()
        {
            // The list is created here, so Count and Contains work on an empty collection.
            m_ranges = new List<DoubleRange>();
        }

        /// <summary>
        /// DoubleRangeCollection ctor
        /// </summary>
        /// <param name="capacity">The numberof ranges this contains.</param>
        public DoubleRangeCollection(int capacity)
        {
            // capacity only presizes the list; Count stays 0 until ranges are added.
            m_ranges = new List<DoubleRange>(capacity);
        }

        /// <summary>
        /// Return the number of ranges in the range collection.
        /// </summary>
        public int Count
        {
            get { return m_ranges.Count; }
        }

        /// <summary>
        /// Return "true" is there are no ruls in the range cillection.
        /// </summary>
        public bool IsEmpty
        {
            get { return m_ranges.Count == 0; }
        }

        /// <summary>
        /// Add a retention point to the collection.
        /// </summary>
        /// <param name="point">retention time</param>
        public void Add(double point)
        {
            // A single value is stored as a zero-width range, so Contains matches only that exact
            // value.
            m_ranges.Add(new DoubleRange(point, point));
        }

        /// <summary>
        /// Adds an already existing DoubleRange to the collection
        /// </summary>
        /// <param name="range">DoubleRange</param>
        public void Add(DoubleRange range)
        {
            // The reference is stored as given, with no copy and no merge with ranges already
            // held. Overlapping or duplicate ranges are all kept.
            m_ranges.Add(range);
        }

        /// <summary>
        /// Returns "true" if the specified value is in one of the DoubleRanges in this collection.
        /// </summary>
        /// <param name="value">value to check</param>
        /// <returns>"true" if the value is in one of the ranges in the collection, "false" if it is not.</returns>
        public bool Contains(double value)
        {
            // Unlike DoubleSet, an empty collection contains nothing and returns false.
            bool retVal = false;
            // Linear scan in insertion order that stops at the first range holding the value.
            foreach (DoubleRange range in m_ranges)
            {
                if (range.Contains(value))
                {
                    retVal = true;
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Index operator - Returns the DoubleRange at the specified index
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when the index is out of range.</exception>
        /// <param name="index"></param>
        public DoubleRange this[int index]
        {
            // Indexes follow insertion order; List throws ArgumentOutOfRangeException outside
            // 0..Count-1.
            get { return m_ranges[index]; }
        }
    }
}
