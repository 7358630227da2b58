/*
 * Extension methods turn objects, doubles and date values into display strings through an
 * INumericCustomFormat, and turn format strings into such formats. Each short ToString overload
 * passes the current culture to its long form. The long form hands the value to the format's own
 * Format method when the format is a CustomFormatBase, and otherwise falls back to the value's
 * plain ToString.
 */
using System;
using System.Globalization;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.NumericFormat ;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Utility to help Numeric data type to be displayed on the UI.
    /// </summary>
    public static class NumericFormatUtils
    {
        /// <summary>
        /// FromFormatString reads a format string that starts with this prefix, in any letter case,
        /// as a significant-figures count, e.g. "$s4" or "$S4" give 4 digits.
        /// </summary>
        public const string SignificantFiguresFormatPrefix = "$s";

        static public string ToString(this object value, INumericCustomFormat format)
        {
            return ToString(value, format, CultureInfo.CurrentCulture);
        }

        static public string ToString(this object value, INumericCustomFormat format, IFormatProvider provider)
        {
            // A null object yields null rather than an empty string; the value-type overloads
            // below have no such case.
            if (value == null) return null;

            var f = format as CustomFormatBase;
            if (f != null)
                return f.Format(value, provider);

            // Any format that is not a CustomFormatBase, null included, is ignored here, and the
            // provider is not passed on.
            return value.ToString();
        }

        static public string ToString(this double value, INumericCustomFormat format)
        {
            return ToString(value, format, CultureInfo.CurrentCulture);
        }

        static public string ToString(this double value, INumericCustomFormat format, IFormatProvider provider)
        {
            var f = format as CustomFormatBase;
            if (f != null)
                return f.Format(value, provider);

            return value.ToString(provider);
        }

        static public string ToString(this DateTime value, INumericCustomFormat format)
        {
            return ToString(value, format, CultureInfo.CurrentCulture);
        }

        static public string ToString(this DateTime value, INumericCustomFormat format, IFormatProvider provider)
        {
            var f = format as CustomFormatBase;
            if (f != null)
                return f.Format(value, provider);

            return value.ToString(provider);
        }

        static public string ToString(this DateTimeOffset value, INumericCustomFormat format)
        {
            return ToString(value, format, CultureInfo.CurrentCulture);
        }

        static public string ToString(this DateTimeOffset value, INumericCustomFormat format, IFormatProvider provider)
        {
            var f = format as CustomFormatBase;
            if (f != null)
                return f.Format(value, provider);

            return value.ToString(provider);
        }

        static public INumericCustomFormat FromFormatString(string fmt)
        {
            if (string.IsNullOrEmpty(fmt))
            {
                return new StandardFormat(string.Empty);
            }

            if (fmt.StartsWith(SignificantFiguresFormatPrefix, StringComparison.OrdinalIgnoreCase))
            {
                int digits;
                // The two prefix characters are skipped and the rest must parse as an int, e.g.
                // "$s3" gives 3; "$s" alone or "$sx" fail the parse and throw.
                if (int.TryParse(fmt.Substring(2, fmt.Length - 2), out digits))
                {
                    return new SignificantFiguresFormat(digits);
                }

                throw new ArgumentException("Invalid format: " + fmt);
            }

            return new StandardFormat(fmt);
        }

        static public INumericCustomFormat CreateSignificantFiguresFormat(int digits)
        {
            return new SignificantFiguresFormat(digits);
        }

        public static string ToSignificantDigits(double value, int significant_digits, IFormatProvider provider)
        {
            // The digit count is written with the invariant culture, so the format reads e.g.
            // "{0:G3}" whatever the provider.
            string SignificantDigitsFormat = "{0:G" + significant_digits.ToString(CultureInfo.InvariantCulture) + "}";

            // Take the shortened version of the value, restore as a double
            // Then ask for the digits... take out decimal, strip leading zeros and then count off how many are left.
            // pad out with necessary zeros.
            string zero_padded_value;
            // The value is rounded by the G format, parsed back and rewritten with 99 fixed
            // decimals, e.g. 1234.5 at 3 digits becomes 1230; cutting trailing zeros then leaves
            // "1230.".
            zero_padded_value = Convert.ToDouble(String.Format(provider, SignificantDigitsFormat, new object[] { value }), provider).ToString("F99", provider);
            zero_padded_value = zero_padded_value.TrimEnd('0');
            string decimal_char = NumberFormatInfo.GetInstance(provider).NumberDecimalSeparator;
            string significant_digit_string = zero_padded_value.Replace(decimal_char, String.Empty).TrimStart('0');
            // The digits left after removing the separator and leading zeros decide the ending:
            // for 2 at 3 digits, "2." holds one digit so two zeros are added, giving "2.00"; 1230
            // already has four, so only the bare separator is dropped, giving "1230".
            if (significant_digits > significant_digit_string.Length)
                zero_padded_value = zero_padded_value + (new string('0', significant_digits - significant_digit_string.Length));
            else if (zero_padded_value.EndsWith(decimal_char))
                zero_padded_value = zero_padded_value.Substring(0, zero_padded_value.Length - decimal_char.Length);
            return zero_padded_value;
        }


    }//class-NumericFormatUtils

}
