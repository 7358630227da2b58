/*
 * Holds a data value type and a data unit behind IUnitsAndPrecision, reached only through explicit
 * interface members. The precision members report a constant Fixed display with 2 digits and
 * discard anything assigned to them.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class DvTypeAndUnits : IUnitsAndPrecision
    {
        short m_version;  // for serialization
        DataValueType m_dataValueType;
        DataUnit m_dataUnit;

        /// <summary>
        /// Starts with UNSPECIFIED and Unknown, the markers RangeCollection treats as "not yet
        /// set".
        /// </summary>
        public DvTypeAndUnits()
        {
            m_dataValueType = DataValueType.UNSPECIFIED;
            m_dataUnit = DataUnit.Unknown;
        }

        public DvTypeAndUnits(DataValueType dvType, DataUnit dUnit)
        {
            m_dataValueType = dvType;
            m_dataUnit = dUnit;
        }

        /// <summary>
        /// A helper constructor that creates a new object and copies data from 
        /// the source.
        /// </summary>
        /// <param name="source">The source to copy the data</param>
        public DvTypeAndUnits(IUnitsAndPrecision source)
        {
            // Only the unit and value type are copied. The source's precision has nowhere to be
            // stored, and a null source throws when its properties are read.
            m_dataUnit = source.DataUnit;
            m_dataValueType = source.DataValueType;
        }

        void IUnitsAndPrecision.CopyFrom(IUnitsAndPrecision source)
        {
            m_dataValueType = source.DataValueType;
            m_dataUnit = source.DataUnit;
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
        /// Returns true only when the other object is a DvTypeAndUnits with the same type and unit.
        /// A UnitsAndPrecision holding equal values therefore compares unequal here.
        /// </summary>
        bool IUnitsAndPrecision.Equals(IUnitsAndPrecision otherUP)
        {
            DvTypeAndUnits otherDVTU = otherUP as DvTypeAndUnits;
            if (otherDVTU != null)
            {
                if ((m_dataValueType == otherUP.DataValueType) && (m_dataUnit == otherUP.DataUnit))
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
        /// Always 2, and the setter drops the value. So a UnitsAndPrecision copied from this object
        /// ends up with Fixed and 2 digits.
        /// </summary>
        long IUnitsAndPrecision.PrecisionDigits
        {
            get { return 2; }
            set { }
        }

        DisplayPrecisionType IUnitsAndPrecision.PrecisionType
        {
            get { return DisplayPrecisionType.Fixed; }
            set { }
        }

    }
}
