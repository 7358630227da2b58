/*
 * Turns values into display strings through a shared base whose object overload sends boxed
 * doubles, DateTime and DateTimeOffset values to typed overloads. SignificantFiguresFormat rounds
 * numbers to a set count of significant digits and is also its own IFormatProvider and
 * ICustomFormatter, so composite formatting with a "$sN" item reaches its Format(string, object,
 * IFormatProvider). StandardFormat passes its stored .NET format string straight to the value's
 * ToString and uses the current culture when no provider is given.
 */
using System;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.NumericFormat
{
    public abstract class CustomFormatBase
    {
        // Declare internal abstract methods here
        internal abstract string Format(double dval, IFormatProvider provider);
        internal abstract string Format(DateTime dt, IFormatProvider provider);
        internal abstract string Format(DateTimeOffset dto, IFormatProvider provider);

        // Implement base functionality
        internal virtual string Format(object oval, IFormatProvider provider)
        {
            // A null value and any type not tested below both yield null rather than an exception.
            if (oval == null)
                return null;

            if (oval is double)
                return Format((double)oval, provider);

            if (oval is DateTime)
                return Format((DateTime)oval, provider);

            if (oval is DateTimeOffset)
                return Format((DateTimeOffset)oval, provider);

            return null;
        }
    }

    // -------------------------------------------------------------------

    public class SignificantFiguresFormat : CustomFormatBase, IFormatProvider, ICustomFormatter, INumericCustomFormat
    {
        public SignificantFiguresFormat(int digits) : this(digits, CultureInfo.CurrentCulture) { }

        public SignificantFiguresFormat(int digits, IFormatProvider provider)
        {
            m_digits = digits;
            m_provider = provider;
        }

        #region --- IFormatProvider interface ---

        public object GetFormat(Type formatType)
        {
            if (typeof(ICustomFormatter) == formatType)
                return this;
            else
                return null;
        }

        #endregion

        #region --- ICustomFormatter interface ---

        /// <summary>
        /// Converts value of a specified type to a string representation as specified by a format string and a format provider.
        /// </summary>
        /// <param name="format">  - a format string containing formatting specifications.</param>
        /// <param name="arg">  - an object to format.</param>
        /// <param name="formatProvider">  - an object that supplies format information about the current instance.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentException">Invalid format: " + format</exception>
        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            int digits;
            // The prefix is matched case-insensitively and the rest is parsed with the invariant
            // culture, so "$S4" gives digits = 4. This path formats with the provider held by the
            // instance, not the formatProvider argument.
            if (!string.IsNullOrEmpty(format) && format.StartsWith("$s", StringComparison.OrdinalIgnoreCase) &&
                int.TryParse(format.Substring(2, format.Length - 2), NumberStyles.Any, CultureInfo.InvariantCulture, out digits))
            {
                // Only double and float are rounded; any other argument under a "$s" format gives
                // null.
                if (arg is double)
                    return NumericFormatUtils.ToSignificantDigits((double)arg, digits, m_provider);
                else if (arg is float)
                    return NumericFormatUtils.ToSignificantDigits((float)arg, digits, m_provider);
                else
                    return null;
            }
            else if (string.IsNullOrEmpty(format))
            {
                // With no format string, numbers use the caller's provider and other values use
                // their own ToString.
                if (arg is double)
                    return ((double)arg).ToString(formatProvider);
                else if (arg is float)
                    return ((float)arg).ToString(formatProvider);
                else
                    return arg.ToString();
            }
            // Any other format string, such as "N2", or a "$s" whose remainder is not an integer,
            // such as "$sx", ends here.
            throw new ArgumentException("Invalid format: " + format);
        }

        #endregion

        #region INumericCustomFormat Members

        public string FormatString
        {
            // Digits = 3 gives "$s3", which the parser above reads back as 3, so this string
            // round-trips through Format.
            get { return "$s" + m_digits.ToString(CultureInfo.InvariantCulture); }
        }

        public IFormatProvider FormatProvider
        {
            // Returning the instance itself means a caller that passes this provider to composite
            // formatting is routed to the ICustomFormatter path above.
            get { return this; }
        }

        #endregion

        public int Digits
        {
            get { return m_digits; }
            set { m_digits = value; }
        }

        #region Private members

        int m_digits;
        IFormatProvider m_provider;

        #endregion

        /// <summary>
        /// Uses the instance's digit count but the provider passed in, unlike the "$s" path, which
        /// uses m_provider.
        /// </summary>
        internal override string Format(double dval, IFormatProvider provider)
        {
            return NumericFormatUtils.ToSignificantDigits(dval, m_digits, provider);
        }

        internal override string Format(DateTime dt, IFormatProvider provider)
        {
            // Date values are not supported, so the base object overload throws for DateTime and
            // DateTimeOffset arguments instead of returning null.
            throw new NotSupportedException();
        }

        internal override string Format(DateTimeOffset dto, IFormatProvider provider)
        {
            throw new NotSupportedException();
        }
    }

    // -------------------------------------------------------------------

    internal class StandardFormat : CustomFormatBase, INumericCustomFormat
    {
        internal StandardFormat(string format) : this(format, CultureInfo.CurrentCulture) { }

        internal StandardFormat(string format, IFormatProvider provider)
        {
            m_format = format;
            m_provider = provider;
        }

        private string m_format;
        private IFormatProvider m_provider;

        #region INumericCustomFormat Members

        public string FormatString
        {
            get { return m_format; }
        }

        public IFormatProvider FormatProvider
        {
            get { return m_provider; }
        }

        #endregion

        internal override string Format(double dval, IFormatProvider provider)
        {
            // A null provider falls back to the current culture, which is read at call time rather
            // than at construction.
            if (provider == null)
                provider = CultureInfo.CurrentCulture;

            return dval.ToString(m_format, provider);
        }

        internal override string Format(DateTimeOffset dto, IFormatProvider provider)
        {
            if (provider == null)
                provider = CultureInfo.CurrentCulture;

            return dto.ToString(m_format, provider);
        }

        internal override string Format(DateTime dt, IFormatProvider provider)
        {
            if (provider == null)
                provider = CultureInfo.CurrentCulture;

            return dt.ToString(m_format, provider);
        }

        public override int GetHashCode()
        {
            // A null or empty format hashes to 0; the provider's hash is ORed in, so instances
            // that are equal under Equals below get equal hashes.
            int result = string.IsNullOrEmpty(m_format) ? 0 : m_format.GetHashCode();

            if (m_provider != null)
                result |= m_provider.GetHashCode();

            return result;
        }

        public override bool Equals(object obj)
        {
            StandardFormat nc = obj as StandardFormat;

            if (nc == null)
                return false;

            // Formats are compared ordinally, so "f2" and "F2" count as different even where they
            // format alike.
            if (string.Compare(m_format, nc.m_format, StringComparison.Ordinal) != 0)
                return false;

            // Providers are compared by reference, so two separate provider objects for the same
            // culture make the formats unequal.
            if (m_provider != nc.m_provider)
                return false;

            return true;
        }

        public override string ToString()
        {
            // A format of "F2" prints as "[F2]".
            return "[" + m_format + "]";
        }
    }
}
