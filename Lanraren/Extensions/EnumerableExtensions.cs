using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanraren.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// The items of first whose key is not the key of any item of second. The keys of second
        /// are taken when this is called.
        /// </summary>
        public static IEnumerable<T1> Except<T1, T2, TKey>(this IEnumerable<T1> first, IEnumerable<T2> second, Func<T1, TKey> firstKey, Func<T2, TKey> secondKey)
        {
            var keys = new HashSet<TKey>(second.Select(secondKey));
            return first.Where(i => !keys.Contains(firstKey(i)));
        }
    }
}
