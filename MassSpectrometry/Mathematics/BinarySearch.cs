using System;
using System.Collections;

namespace Mathematics
{
    public class BinarySearch
    {
        /// <summary>
        /// Searches in list for the largest element whose value is smaller than target. If this is the 
        /// first element, return -1.
        /// </summary>
        /// <param name="list">A searchable list that contains only IComparable objects</param>
        /// <param name="target">The object to be compared</param>
        /// <returns>
        /// The index of the element whose is smaller than target. 
        /// If the first element is greater than or equal target, return -1.
        /// If the last element is smaller than target, return (list.Count-1).
        /// If the list is empty, return int.MinValue.
        /// </returns>
        public static int GetIndexLeftOf(IList list, IComparable target)
        {            
            // The upper bound is Count-2 because the last element is tested separately in the
            // overload, so the search runs only over the pairs before it.
            return GetIndexLeftOf(list, 0, list.Count - 2, target); 
        }

        /// <summary>
        /// Searches in list for the largest element whose value is smaller than target. If this is the 
        /// first element, return 0.
        /// </summary>
        /// <param name="list">A searchable list that contains only IComparable objects</param>
        /// <param name="start">Search begins at this element</param>
        /// <param name="end">Search ends at this element and includes this element</param>
        /// <param name="target">The object to be compared</param>
        /// <returns>
        /// The index of the element whose is smaller than target. 
        /// If the first element is greater than or equal target, return -1.
        /// If the last element is smaller than target, return (list.Count-1).
        /// If the list is empty, return int.MinValue.
        /// </returns>
        public static int GetIndexLeftOf(IList list, int start, int end, IComparable target)
        {
            // A single element is handled first, since Count-2 would be negative and the range
            // check below would report an empty list.
            if (list.Count == 1)
            {
                if( ((IComparable)list[0]).CompareTo(target) < 0)
                    return 0;
                return -1;
            }
            if (start < 0)
                start = 0;
            if (end > list.Count - 2)
                end = list.Count-2;
            // Only an empty list or an inverted start/end range reaches this, returning
            // int.MinValue.
            if (start > end)
                return int.MinValue;

            // Both boundary checks run before the search, so Search always works on a range where
            // list[start] is below target.
            if ( ((IComparable)list[start]).CompareTo(target) >= 0)
                return -1;
            if ( ((IComparable)list[list.Count-1]).CompareTo(target) < 0 )
                return list.Count-1;
                            
            return Search(list, target, start, end);            
        }
        
        /// <summary>
        /// Recursive bisection that narrows [start, end] while keeping list[start] below the
        /// target, and stops once the range holds two or fewer elements.
        /// </summary>
        private static int Search(IList list, IComparable target, int start, int end)
        {
            int iResult = -2;
            if (end - start < 2)
            {
				// With start and end adjacent or equal, end wins only when it is still below
				// target; otherwise start is the answer.
				if( ((IComparable)list[end]).CompareTo(target) < 0 )
					iResult = end;
                else
                    iResult = start;
            }
            else
            {
                int middle = (start + end) / 2;
                IComparable obj = (IComparable)list[middle];
                if (obj.CompareTo(target) < 0)
                    iResult = Search(list, target, middle, end);
	            else if(obj.CompareTo(target) == 0)
		            iResult = Search(list, target, start, middle);   
                else			
                    iResult = Search(list, target, start, middle);   
            }
            return iResult;       
        }        
    }
}
