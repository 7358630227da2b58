using System;
using System.Linq.Expressions;
using System.Reflection;

namespace Lanraren.Utils
{
    public static class FastInvoke
    {
        /// <summary>
        /// A compiled getter of the property that returns its value boxed.
        /// </summary>
        public static Func<T, object> BuildUntypedGetter<T>(PropertyInfo property)
        {
            var item = Expression.Parameter(typeof(T), "item");
            var body = Expression.Convert(Expression.Property(Expression.Convert(item, property.DeclaringType), property), typeof(object));
            return Expression.Lambda<Func<T, object>>(body, item).Compile();
        }
    }
}
