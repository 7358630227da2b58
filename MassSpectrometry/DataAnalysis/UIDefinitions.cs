/*
 * Defines ordering and statistics over items that expose values by ResultAttribute. The base
 * comparer orders IResultAttributes by one attribute and direction. The two subclasses unwrap a
 * data item or compound result to that interface and delegate to it. The static class adds
 * extension methods for median, span, variance, standard deviation and RSD. Some of these treat an
 * item missing the attribute as 0, and others skip it.
 */
using System;
using System.Linq;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class ResultAttributeComparer : System.Collections.Generic.IComparer<IResultAttributes>
    {
        private ResultAttribute m_attr;
        private SortDirection m_sortDir;

        public ResultAttributeComparer(ResultAttribute attr, SortDirection sortDir)
        {
            m_attr = attr;
            m_sortDir = sortDir;
        }

        #region IComparer<IResultAttributes> Members

        int System.Collections.Generic.IComparer<IResultAttributes>.Compare(IResultAttributes xRA, IResultAttributes yRA)
        {
            // Items that have the attribute sort before items that lack it, and this holds for
            // both sort directions.
            if (xRA.HasValue(m_attr) && !yRA.HasValue(m_attr))
            {
                return -1;
            }

            else if (!xRA.HasValue(m_attr) && yRA.HasValue(m_attr))
            {
                return 1;
            }

            //If both are empty then default to CompoundNumber order for consistency
            else if (!xRA.HasValue(m_attr) && !yRA.HasValue(m_attr))
            {
                // The CompoundNumber tie-break is always ascending; the direction is not applied
                // to it.
                if (xRA.HasValue(ResultAttribute.CompoundNumber) && yRA.HasValue(ResultAttribute.CompoundNumber))
                {
                    return DoCompare(xRA, yRA, ResultAttribute.CompoundNumber);
                }
                return 0;
            }
            // Only the main attribute comparison is negated for Descending.
            int c = DoCompare(xRA, yRA, m_attr);
            if (m_sortDir == SortDirection.Descending)
            {
                c = -c;
            }

            return c;
        }

        private static int DoCompare(IResultAttributes xRA, IResultAttributes yRA, ResultAttribute attr)
        {
            // Both values are compared through IComparable, so the attribute's values must be of
            // one comparable type.
            System.IComparable xValue = xRA.Value(attr) as System.IComparable;
            System.IComparable yValue = yRA.Value(attr) as System.IComparable;

            return xValue.CompareTo(yValue);
        }

        #endregion
    }

    public class IDataItemComparer : ResultAttributeComparer, System.Collections.Generic.IComparer<IDataItem>
    {
        public IDataItemComparer(ResultAttribute attr, SortDirection sortDir) : base(attr, sortDir){}

        #region IComparer<IDataItem> Members

        int System.Collections.Generic.IComparer<IDataItem>.Compare(IDataItem x, IDataItem y)
        {
            // Unwraps DataObj and reuses the base ordering through its explicit interface method.
            IResultAttributes xRA = x.DataObj as IResultAttributes;
            IResultAttributes yRA = y.DataObj as IResultAttributes;
            return ((System.Collections.Generic.IComparer<IResultAttributes>) this).Compare(xRA, yRA);
        }

        #endregion 
    }

    public class ICpdResultComparer : ResultAttributeComparer, System.Collections.Generic.IComparer<ICpdResult>
    {
        public ICpdResultComparer(ResultAttribute attr, SortDirection sortDir) : base(attr, sortDir){}

        #region IComparer<ICpdResult> Members

        int System.Collections.Generic.IComparer<ICpdResult>.Compare(ICpdResult x, ICpdResult y)
        {
            // Orders compound results by their Compound's attributes.
            IResultAttributes xRA = x.Compound;
            IResultAttributes yRA = y.Compound;
            return ((System.Collections.Generic.IComparer<IResultAttributes>) this).Compare(xRA, yRA);
        }

        #endregion 
    }

    public static class ResultAttributeStatistics
    {
        private static System.Collections.Generic.IEnumerable<double> GetValuesWithZeroes(System.Collections.Generic.IEnumerable<IResultAttributes> iraList, ResultAttribute attr)
        {
            // Present values are unboxed as double, and one 0.0 is appended per item lacking the
            // attribute. For values 2 and 4 plus one vacant item this yields 2, 4, 0.
            System.Collections.Generic.IEnumerable<double> values = (from ira in iraList where ira.HasValue(attr) select ira.Value(attr)).Cast<double>();
            int vacantCount = iraList.Count((ira) => !ira.HasValue(attr));
            return values.Concat(Enumerable.Repeat(0.0, vacantCount));
        }

        public static double Median(this System.Collections.Generic.IEnumerable<IResultAttributes> iraList, ResultAttribute attr)
        {
            // Median skips vacant items instead of counting them as zero, and returns 0 when none
            // has the attribute.
            if (!iraList.Any() || !iraList.Any((c) => c.HasValue(attr))) { return 0; }

            var occupiedList = from c in iraList where c.HasValue(attr) orderby c.Value(attr) select c;
            // For sorted values 1, 3, 5, 9 the index is 2 and the result is (5 + 3) / 2 = 4; for
            // 1, 3, 5 the result is element 1, which is 3.
            int index = occupiedList.Count()/2;
            if (occupiedList.Count()%2 == 0) // even
            {
                return ((double)occupiedList.ElementAt(index).Value(attr) + (double)occupiedList.ElementAt(index-1).Value(attr))/2;
            }
            return (double)occupiedList.ElementAt(index).Value(attr);
        }

        public static double Span(this System.Collections.Generic.IEnumerable<IResultAttributes> iraList, ResultAttribute attr)
        {
            if (!iraList.Any() || !iraList.Any((c) => c.HasValue(attr))) { return 0; }

            // Span, like Median, looks only at items that have the attribute.
            System.Collections.Generic.IEnumerable<double> dataList = from ira in iraList where ira.HasValue(attr) select (double)ira.Value(attr);
            return dataList.Max() -  dataList.Min();
        }

        public static double Variance(this System.Collections.Generic.IEnumerable<IResultAttributes> iraList, ResultAttribute attr)
        {
            if (!iraList.Any() || !iraList.Any((c) => c.HasValue(attr))) { return 0; }

            // Variance counts vacant items as zeros.
            System.Collections.Generic.IEnumerable<double> dataList = GetValuesWithZeroes(iraList, attr);

            double avg = dataList.Average();

            double sumSquaredDiffs = dataList.Aggregate(0.0, (total, next) => total += Math.Pow(next - avg, 2)); 

            // Sample variance with an n − 1 divisor. For 2, 4, 0 the mean is 2, the squared
            // differences sum to 8, and the result is 8 / 2 = 4.
            return sumSquaredDiffs/(dataList.Count()-1);
        }

        public static double StandardDeviation(this System.Collections.Generic.IEnumerable<IResultAttributes> iraList, ResultAttribute attr)
        {
            double variance = iraList.Variance(attr);
            return Math.Sqrt(variance);
        }

        public static double RSD(this System.Collections.Generic.IEnumerable<IResultAttributes> iraList, ResultAttribute attr)
        {
            // Perviously we used the contructive method that ignored empty results
            // Now we will use all values
            if (!iraList.Any()) { return 0; }

            // Mean and standard deviation both count vacant items as zero. For 2, 4, 0 the SD is 2
            // and the mean is 2, so the RSD is 1.
            var dataList = GetValuesWithZeroes(iraList, attr);

            // RSD is simply SD/AVG
            return Math.Abs(iraList.StandardDeviation(attr) / dataList.Average());
        }
    }
}
