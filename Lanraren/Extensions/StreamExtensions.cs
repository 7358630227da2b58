using System.IO;
using System.Text;

namespace Lanraren.Extensions
{
    public static class StreamExtensions
    {
        /// <summary>
        /// The text as a UTF-8 stream positioned at its start.
        /// </summary>
        public static Stream ToStream(this string text)
        {
            return new MemoryStream(Encoding.UTF8.GetBytes(text));
        }
    }
}
