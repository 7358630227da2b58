/*
 * Stores a data value type, a data unit, a display precision type and a digit count behind
 * IUnitsAndPrecision, all read and written through explicit interface members. RangeCollection
 * keeps one instance as its m_up. Its UnitsAndPrecision getter hands out a new copy made with the
 * copy constructor, so callers changing that copy leave the collection untouched. Equality
 * requires all four values to match.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class UnitsAndPrecision : IUnitsAndPrecision
    {
        #region Implementation of IUnitsAndPrecision
        private int m_version;    // for serialization versioning.
        private DataValueType m_dataValueType;
        private DataUnit m_dataUnit;
        private DisplayPrecisionType m_displayPrecisionType;
        private long m_precisionDigits;

        /// <summary>
        /// UNSPECIFIED and Unknown mean "not set". RangeCollection's precision and unit conversion
        /// throw on these markers when the collection holds ranges. Precision starts as Fixed with
        /// 2 digits.
        /// </summary>
        public UnitsAndPrecision()
        {
            m_dataValueType = DataValueType.UNSPECIFIED;
            m_dataUnit = DataUnit.Unknown;
            m_displayPrecisionType = DisplayPrecisionType.Fixed;
            m_precisionDigits = 2;
        }

        public UnitsAndPrecision(DataValueType dvType, DataUnit dUnit)
        {
            m_dataValueType = dvType;
            m_dataUnit = dUnit;
            m_displayPrecisionType = DisplayPrecisionType.Fixed;
            m_precisionDigits = 2;
        }

        /// <summary>
        /// A helper constructor that creates a new object and copies data from 
        /// the source.
        /// </summary>
        /// <param name="source">The source to copy the data</param>
        public UnitsAndPrecision(IUnitsAndPrecision source)
        {
            // Copies all four values through the interface. A DvTypeAndUnits source always
            // supplies Fixed and 2 digits.
            m_dataUnit = source.DataUnit;
            m_dataValueType = source.DataValueType;
            m_displayPrecisionType = source.PrecisionType;
            m_precisionDigits = source.PrecisionDigits;
        }

        public UnitsAndPrecision(DataValueType dataValueType, DataUnit dataUnit, DisplayPrecisionType precisionType,
            long precisionDigits)
        {
            m_dataValueType = dataValueType;
            m_dataUnit = dataUnit;
            m_displayPrecisionType = precisionType;
            m_precisionDigits = precisionDigits;
        }

        /// <summary>
        /// Overwrites all four values. RangeCollection's MakeClone calls this to take over a
        /// range's attributes when the precision differs.
        /// </summary>
        void IUnitsAndPrecision.CopyFrom(IUnitsAndPrecision source)
        {
            m_dataValueType = source.DataValueType;
            m_dataUnit = source.DataUnit;
            m_displayPrecisionType = source.PrecisionType;
            m_precisionDigits = source.PrecisionDigits;
        }

        DataUnit IUnitsAndPrecision.DataUnit
        {
            get { return m_dataUnit; }
            set { m_dataUnit = value; }
        }

        DataValueType IUnitsAndPrecision.DataValueType
        {
            get { return m_dataValueType; }
            set { m_dataValueType = value; }
        }

        /// <summary>
        /// Compares through the interface, so any implementation can match. For example, a
        /// DvTypeAndUnits with the same type and unit equals this object when this one holds Fixed
        /// and 2 digits.
        /// </summary>
        bool IUnitsAndPrecision.Equals(IUnitsAndPrecision other)
        {
            if (other != null)
            {
                if ((m_dataValueType == other.DataValueType) && (m_dataUnit == other.DataUnit) &&
                    (m_displayPrecisionType == other.PrecisionType) && (m_precisionDigits == other.PrecisionDigits))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// The digit count is stored without a range check, so zero or negative values are kept as
        /// given.
        /// </summary>
        long IUnitsAndPrecision.PrecisionDigits
        {
            get { return m_precisionDigits; }
            set { m_precisionDigits = value; }
        }

        DisplayPrecisionType IUnitsAndPrecision.PrecisionType
        {
            get { return m_displayPrecisionType; }
            set { m_displayPrecisionType = value; }
        }
        #endregion

    }

}
