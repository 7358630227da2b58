using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Provides a way to contain a number of double ranges.  The values in
    /// these ranges are treated as inclusive.
    /// </summary>
    public class DoubleSet
    {
        // The doubles that are in this set.
        private List<DoubleRange> ranges;

        /// <summary>
        /// DoubleSet ctor.
        /// </summary>
        public DoubleSet()
        {
            // An empty set is valid and, in Contains, allows every value.
            ranges = new List<DoubleRange>();
        }
        /// <summary>
        /// DoubleSet ctor.
        /// </summary>
        /// <param name="rangeCollection">collection of ranges to initialize this new DoubleSet with.</param>
        public DoubleSet(RangeCollection rangeCollection)
        {
            ranges = new List<DoubleRange>();
            // Each IRange is copied into a new DoubleRange, keeping only Start and End. Units and
            // value type are dropped and must be supplied again to ToRangeCollection.
            foreach (IRange range in rangeCollection)
                ranges.Add(new DoubleRange(range));
        }

        /// <summary>
        /// Return the number of ranges in the set.
        /// </summary>
        public int Count
        {
            get { return ranges.Count; }
        }
        /// <summary>
        /// Returns "true" if there are no entities in this set.
        /// </summary>
        public bool IsEmpty
        {
            get { return ranges.Count == 0; }
        }

        /// <summary>
        /// Add a point set to the range.
        /// </summary>
        /// <param name="point">point</param>
        public void Add(double point)
        {
            // A point is stored as a zero-width inclusive range.
            ranges.Add(new DoubleRange(point, point));
        }
        /// <summary>
        /// Add a DoubleRange to the set.
        /// </summary>
        /// <param name="range">DoubleRange</param>
        public void Add(DoubleRange range)
        {
            // Ranges are kept as given, with no merging, sorting or duplicate check.
            ranges.Add(range);
        }

        /// <summary>
        /// Returns "true" if the specified value is within one of the ranges in the set.  If no ranges exist
        /// in the set, "true" is always returned.
        /// </summary>
        /// <param name="value">value to check for</param>
        /// <returns>"true" if the value is in one of the ranges inthe set, "false" if not.</returns>
        public bool Contains(double value)
        {
            // An empty set means no restriction, so every value passes. Adding even one range
            // turns this into a filter.
            bool retVal = true;
            if (ranges.Count > 0)
            {
                retVal = false;
                // Stops at the first range that holds the value; ends are inclusive.
                foreach (DoubleRange range in ranges)
                {
                    if (range.Contains(value))
                    {
                        retVal = true;
                        break;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Index operator, returns the DoubleRange at the specified index.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">Throws when the index is out of range.</exception>
        /// <param name="index">index to use</param>
        public DoubleRange this[int index]
        {
            get { return ranges[index]; }
        }

        /// <summary>
        /// Returns a RangeCollection representation of this DoubleSet.
        /// </summary>
        /// <param name="units">units to be put on the time ranges.</param>
        /// <param name="type">DataValueType to be put on the time ranges</param>
        /// <returns>RangeCollection representation of this DoubleSet.</returns>
        public RangeCollection ToRangeCollection(DataUnit units, DataValueType type)
        {
            // A set with no ranges gives an empty RangeCollection. The "allow everything" meaning
            // of an empty set is not carried by the collection itself.
            RangeCollection retVal = new RangeCollection();
            retVal.DataUnit = units;
            retVal.DataValueType = type;
            foreach (DoubleRange retRange in ranges)
            {
                // Every range gets the same units and value type, both on the collection and on
                // each item.
                IRange range = new MinMaxRange(retRange.Min, retRange.Max);
                range.DataUnit = units;
                range.DataValueType = type;
                retVal.Add(range);
            }
            return retVal;
        }
    }
}
