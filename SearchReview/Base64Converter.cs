/*
 * Converts double and unsigned 16-bit arrays to and from Base64 text by copying their raw
 * in-memory bytes, so the byte order is the machine's own.
 */
using System;
using MoreLinq;

namespace SearchReview
{
    public static class Base64Converter
    {
        public static String ToBase64(this Double[] doubles)
        {
            if (doubles == null) return null;
            // Eight bytes per double, copied as laid out in memory; e.g. 3 doubles become 24
            // bytes, which encode to 32 Base64 characters.
            var bytes = new Byte[doubles.Length * 8];
            Buffer.BlockCopy(doubles, 0, bytes, 0, bytes.Length);
            return Convert.ToBase64String(bytes);
        }

        public static Double[] Base64ToDoubleArray(String str)
        {
            // Null or blank text gives an empty array; any other text must decode to a multiple of
            // 8 bytes, or BlockCopy throws.
            if (String.IsNullOrWhiteSpace(str)) return new Double[] { };

            var bytes = Convert.FromBase64String(str);
            var result = new Double[(bytes.Length / 8)];
            Buffer.BlockCopy(bytes, 0, result, 0, bytes.Length);
            return result;
        }

        public static String ToBase64(this UInt16[] shorts)
        {
            if (shorts == null) return null;
            var bytes = new Byte[shorts .Length * 2];
            Buffer.BlockCopy( shorts, 0, bytes, 0, bytes.Length);
            return Convert.ToBase64String(bytes);
        }

        public static UInt16[] Base64ToUShortArray(String str)
        {
            if (String.IsNullOrWhiteSpace(str)) return new UInt16[] { };

            var bytes = Convert.FromBase64String(str);
            var result = new UInt16[(bytes.Length / 2)];
            Buffer.BlockCopy(bytes, 0, result, 0, bytes.Length);
            return result;
        }

    }
}
