/*
 * A closed numeric range that tracks whether it has changed since the last MakeConsistent, and
 * formats itself for display and XML. Every setter, including the unit and precision ones, sets
 * the changed flag only when the new value differs; CopyFrom always sets it. Display text combines
 * the values with the precision settings held in a private UnitsAndPrecision, while the XML holds
 * only start and end. CheckingSuspended is stored but not read here.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// A range from a minimum to a maximum value. The range made without values is empty.
    /// </summary>
    [Serializable]
    public class MinMaxRange : IRange
    {
        private double m_start;
        private double m_end;
        private IUnitsAndPrecision m_up = new UnitsAndPrecision();
        private bool m_hasChanged;
        private bool m_checkingSuspended;

        /// <summary>
        /// Start MaxValue above End MinValue makes IsEmpty true until both ends are set.
        /// </summary>
        public MinMaxRange() : this(double.MaxValue, double.MinValue)
        {
        }

        public MinMaxRange(double start, double end)
        {
            m_start = start;
            m_end = end;
        }

        public double Start
        {
            get { return m_start; }
            // The |= keeps an earlier change flagged even if the value is later set back.
            set { m_hasChanged |= m_start != value; m_start = value; }
        }

        public double End
        {
            get { return m_end; }
            set { m_hasChanged |= m_end != value; m_end = value; }
        }

        public bool IsEmpty()
        {
            return m_start > m_end;
        }

        public string ValueString(bool withUnits, out int valuesDisplayed)
        {
            // Builds a .NET numeric format such as "F2" from Fixed and 2 digits, so 1.5 to 3 gives
            // "1.50-3.00".
            return Format(FormatCode(m_up.PrecisionType) + m_up.PrecisionDigits.ToString(CultureInfo.InvariantCulture), withUnits, out valuesDisplayed);
        }

        public string ExtendedValueString(bool withUnits, out int valuesDisplayed)
        {
            // "R" is the round-trip format, giving enough digits to parse back the same double.
            return Format("R", withUnits, out valuesDisplayed);
        }

        private static string FormatCode(DisplayPrecisionType type)
        {
            if (type == DisplayPrecisionType.Fixed)
                return "F";
            if (type == DisplayPrecisionType.Exponential)
                return "E";
            return "G";
        }

        /// <summary>
        /// valuesDisplayed is 0 for an empty range and 1 otherwise, even when both ends are shown.
        /// </summary>
        private string Format(string format, bool withUnits, out int valuesDisplayed)
        {
            valuesDisplayed = 0;
            if (IsEmpty())
                return string.Empty;
            // The current culture sets the decimal separator for display; WriteXml uses the
            // invariant culture instead.
            string s = m_start.ToString(format, CultureInfo.CurrentCulture);
            valuesDisplayed = 1;
            // Equal ends print once, so 5 to 5 gives "5" rather than "5-5".
            if (m_end != m_start)
            {
                s += "-" + m_end.ToString(format, CultureInfo.CurrentCulture);
            }
            if (withUnits)
                s += " " + BaseUtilities.GetEnumString(m_up.DataUnit, m_up.DataValueType, StringType.EXPRESSION, StringCasing.NONE, true);
            return s;
        }

        /// <summary>
        /// Units and precision are not written, only the two values.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("Range");
            writer.WriteElementString("Start", m_start.ToString("R", CultureInfo.InvariantCulture));
            writer.WriteElementString("End", m_end.ToString("R", CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        public IRange Clone()
        {
            // MemberwiseClone would share the settings object, so the copy gets its own and
            // changing one range's units leaves the other unchanged.
            MinMaxRange copy = (MinMaxRange)MemberwiseClone();
            copy.m_up = new UnitsAndPrecision(m_up);
            return copy;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public override bool Equals(object obj)
        {
            MinMaxRange other = obj as MinMaxRange;
            return other != null && other.m_start == m_start && other.m_end == m_end && m_up.Equals(other.m_up);
        }

        public override int GetHashCode()
        {
            // Hashes only the ends; ranges that are Equal have equal ends, so they hash alike.
            return m_start.GetHashCode() ^ m_end.GetHashCode();
        }

        #region IUnitsAndPrecision

        public DataValueType DataValueType
        {
            get { return m_up.DataValueType; }
            set { m_hasChanged |= m_up.DataValueType != value; m_up.DataValueType = value; }
        }

        public DataUnit DataUnit
        {
            get { return m_up.DataUnit; }
            set { m_hasChanged |= m_up.DataUnit != value; m_up.DataUnit = value; }
        }

        public DisplayPrecisionType PrecisionType
        {
            get { return m_up.PrecisionType; }
            set { m_hasChanged |= m_up.PrecisionType != value; m_up.PrecisionType = value; }
        }

        public long PrecisionDigits
        {
            get { return m_up.PrecisionDigits; }
            set { m_hasChanged |= m_up.PrecisionDigits != value; m_up.PrecisionDigits = value; }
        }

        public void CopyFrom(IUnitsAndPrecision source)
        {
            m_up.CopyFrom(source);
            // Flags a change even when the copied settings match the current ones.
            m_hasChanged = true;
        }

        public bool Equals(IUnitsAndPrecision other)
        {
            // Returns true only when other is a MinMaxRange with the same ends and settings.
            return Equals((object)other);
        }

        #endregion

        #region IConsistency

        public bool CheckingSuspended
        {
            get { return m_checkingSuspended; }
            set { m_checkingSuspended = value; }
        }

        public bool HasChanged
        {
            get { return m_hasChanged; }
        }

        public void MakeConsistent()
        {
            m_hasChanged = false;
        }

        #endregion
    }
}
