using System;
using System.IO;
using System.Text;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Static string and Base64 helpers.
    /// </summary>
    public class StringUtil
    {
        /// <summary>
        /// Returns null for null items and an empty string for an empty array. Null items count as
        /// empty text but still get a separator. A null separator throws.
        /// </summary>
        public static string Concat (string[] items, string separator)
        {
            string s = null;
            if (items != null)
            {
                if (items.Length == 0)
                {
                    s = string.Empty;
                }
                else
                {
                    // capacity estimate; exceeds the result length by one separator
                    int totalLength = 0;
                    foreach (string item in items)
                    {
                        if (item != null)
                        {
                            totalLength += item.Length;
                        }
                        // A separator is counted for every item, one more than will be appended,
                        // so the builder never has to grow.
                        totalLength += separator.Length;
                    }

                    StringBuilder sb = new StringBuilder(totalLength);

                    bool first = true;
                    foreach (string item in items)
                    {
                        if (first)
                        {
                            first = false;
                        }
                        else
                        {
                            sb.Append(separator);
                        }
                        sb.Append((item == null) ? string.Empty : item);
                    }

                    s = sb.ToString();
                }
            }

            return s;
        }

        /// <summary>
        /// Decodes the bytes in the machine's native byte order; trailing bytes that do not fill a
        /// whole float are ignored, so 10 bytes give 2 floats.
        /// </summary>
        public static float[] Base64ToFloatArray(string str)
        {
            byte[] aRaw = Convert.FromBase64String(str);
            float[] ret = new float[aRaw.Length / sizeof(float)];
            int byteCount = ret.Length * sizeof(float);
            Buffer.BlockCopy(aRaw, 0, ret, 0, byteCount);
            return ret;
        }

        /// <summary>
        /// Same as the float version, in 8-byte units; 20 bytes give 2 doubles.
        /// </summary>
        public static double[] Base64ToDoubleArray(string str)
        {
            byte[] aRaw = Convert.FromBase64String(str);
            double[] ret = new double[aRaw.Length / sizeof(double)];
            int byteCount = ret.Length * sizeof(double);
            Buffer.BlockCopy(aRaw, 0, ret, 0, byteCount);
            return ret;
        }

        /// <summary>
        /// Encodes the raw in-memory bytes, so the text only decodes correctly on a machine with
        /// the same byte order.
        /// </summary>
        public static string FloatArrayToBase64(float[] fValues)
        {
            byte[] raw = new byte[fValues.Length * sizeof(float)];
            Buffer.BlockCopy(fValues, 0, raw, 0, raw.Length);

            return Convert.ToBase64String(raw);
        }

        public static string DoubleArrayToBase64(double[] dValues)
        {
            byte[] raw = new byte[dValues.Length * sizeof(double)];
            Buffer.BlockCopy(dValues, 0, raw, 0, raw.Length);

            return Convert.ToBase64String(raw);
        }

        /// <summary>Convert an arbitrary numeric-type value, such as a double, to a string representation.</summary>
        /// <param name="x">the x value</param>
        /// <param name="format">the instance that provides the formatted representation</param>
        /// <returns>a string representation of the value</returns>
        /// <remarks>This version of Format() insulates the caller from any exceptions 
        /// that might occur due to bad rounding logic. If an 
        /// exception does occur, the ToString method of the number is used as a fallback.</remarks>
        public static string FormatValue(double x, INumericCustomFormat format)
        {
            string str = null;

            try
            {
                // Any exception thrown by custom formatting falls back to plain ToString in the
                // current culture.
                str = NumericFormatUtils.ToString(x, format, CultureInfo.CurrentCulture);
            }
            catch (Exception)
            {
                str = x.ToString(CultureInfo.CurrentCulture);
            }

            return str;
        }

        /// <summary>Convert an arbitrary numeric-type value, such as a double, to a string representation.</summary>
        /// <param name="x">the x value</param>
        /// <param name="format">the instance that provides the formatted representation</param>
        /// <returns>a string representation of the value</returns>
        /// <remarks>This version of Format() insulates the caller from any exceptions 
        /// that might occur due to bad rounding logic. If an 
        /// exception does occur, the ToString method of the number is used as a fallback.</remarks>
        public static string FormatValueInvariant(double x, INumericCustomFormat format)
        {
            string str = null;

            try
            {
                // Same fallback as FormatValue, but with culture-independent output for persisted
                // or machine-read text.
                str = NumericFormatUtils.ToString(x, format, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                str = x.ToString(CultureInfo.InvariantCulture);
            }

            return str;
        }

        /// <summary>Create a timestamped file name by inserting a date/time stamp between the 
        /// file name and file type extension.</summary>
        /// <param name="filePath">an arbitrary path to a file, assumed to be valid but not checked</param>
        /// <returns>an ideal new file name with the current time information</returns>
        public static string MakeTimestampedFileName(string filePath)
        {
            if (filePath == null)
            {
                return null;
            }

            // Used as a DateTime format string, so the text ends with a dot that separates it from
            // the file name.
            string timestampPrefix = "yyyy-MM-dd.HH.mm.ss.";
            StringBuilder sb = new StringBuilder(filePath.Length + timestampPrefix.Length + 4);

            sb.Append(Path.GetDirectoryName(filePath));
            // A backslash is always used as the separator; a path with no directory part produces
            // a leading backslash.
            sb.Append(@"\");
            sb.Append(DateTime.Now.ToString(timestampPrefix));
            sb.Append(Path.GetFileNameWithoutExtension(filePath));
            sb.Append(Path.GetExtension(filePath));

            return sb.ToString();
        }

        /// <summary>
        /// Create a string that's safe for inline embedding into SQL.
        /// In this context "safe" means that single quotes are doubled.
        /// </summary>
        public static string AddSQLStringEscapes(string str)
        {
            // get the 'single quotes' right
            if (str.Contains("'"))
            {
                // Only single quotes are doubled. A null string throws on Contains.
                str = str.Replace("'", "''");
            }

            return str;
        }

        /// <summary> Removes the white space! </summary>
        public static string RemoveWhiteSpace(string str)
        {
            // Null and empty input are returned as they are.
            if (string.IsNullOrEmpty(str))
            {
                return str;
            }

            StringBuilder sb = new StringBuilder(str.Length);

            foreach (char c in str)
            {
                if (!Char.IsWhiteSpace(c))
                {
                    sb.Append(c);
                }
            }

            return sb.ToString();
        }
    }
}
