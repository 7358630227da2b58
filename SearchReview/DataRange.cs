/*
 * Represents a closed interval of doubles and offers set operations over lists of them: Merge
 * lazily joins overlapping intervals, and Exclude cuts one interval out of a list in place.
 * DataRangePoint pairs a time with a boolean flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SearchReview
{
    public struct DataRange
    {
        public readonly static DataRange ZeroAndEmpty = new DataRange();

        public Double Min;
        public Double Max;

        public DataRange(Double min, Double max)
        {
            // The arguments are reordered, so new DataRange(5, 2) gives Min 2 and Max 5.
            this.Min = Math.Min(min, max);
            this.Max = Math.Max(min, max);
        }

        public DataRange(Double singleValue) : this(singleValue, singleValue) { }

        public Double Size => Max - Min;
        public Double Center => (Max + Min) / 2;

        /// <summary>
        /// A single-value range has size 0 and counts as empty, although Contains still accepts
        /// that value.
        /// </summary>
        public Boolean IsEmpty => Max - Min <= 0;
        public Boolean IsZero => Max == Min && Min == 0;

        public Boolean Include(Double value)
        {
            return value >= Min && value <= Max;
        }

        public void Offset(Double value)
        {
            Min += value;
            Max += value;
        }

        public static IEnumerable<DataRange> Merge(IEnumerable<DataRange> ranges)
        {
            var ordered = ranges.OrderBy(r => r.Min);
            using (var en = ordered.GetEnumerator())
            {
                var recordsRemain = en.MoveNext();
                while (recordsRemain)
                {
                    var minMergedRange = en.Current.Min;
                    var maxMergedRange = en.Current.Max;

                    // The comparison is strict, so touching ranges stay apart: [1,3], [2,5], [5,6]
                    // merge to [1,5] and [5,6].
                    while ((recordsRemain = en.MoveNext()) && en.Current.Min < maxMergedRange)
                    {
                        if (en.Current.Max > maxMergedRange)
                            maxMergedRange = en.Current.Max;
                    }

                    yield return new DataRange(minMergedRange, maxMergedRange);
                }
            }
        }

        public static void Exclude(List<DataRange> ranges, DataRange exclude)
        {
            // First drops every range lying wholly inside the excluded span.
            ranges.RemoveAll(r => exclude.Contains(r.Min) && exclude.Contains(r.Max));

            var mini = ranges.FindIndex(r => r.Contains(exclude.Min));
            var maxi = ranges.FindIndex(r => r.Contains(exclude.Max));

            // Only a single range holding both ends is split; if the ends fall in different ranges
            // or in none, the list keeps just the removal above.
            if (mini != maxi || mini < 0)
                return;

            var range = ranges[mini];
            ranges.RemoveAt(mini);
            var originalMax = range.Max;
            range.Max = exclude.Min;
            ranges.Insert(mini, range);

            // e.g. [0,10] minus [3,4]: the first insert leaves [0,3], then a copy of it becomes
            // [4,10] at the next index.
            range = ranges[mini];
            range.Min = exclude.Max;
            range.Max = originalMax;
            ranges.Insert(mini + 1, range); 
        }

        public Boolean Contains(Double value) => value >= Min && value <= Max;

        public static DataRange Full = new DataRange(Double.MinValue, Double.MaxValue);
    }

    struct DataRangePoint
    {
        public Double Time;
        public Boolean Value;

        public DataRangePoint(Double time, Boolean value)
        {
            this = default(DataRangePoint);
            Time = time;
            Value = value;
        }
    }
}
