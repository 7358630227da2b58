using System;

namespace Lanraren.Utils
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// Calls the action with the receiver, e.g. stream.Let(source.CopyTo).
        /// </summary>
        public static void Let<T>(this T value, Action<T> action)
        {
            action(value);
        }
    }
}
