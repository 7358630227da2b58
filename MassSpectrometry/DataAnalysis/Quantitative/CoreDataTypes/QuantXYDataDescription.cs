/*
 * Describes a QuantXYData object, but the only state it holds is the data source, which is read
 * and written through IDescription.DataSource. QuantXYData creates one per data object and
 * attaches a new QuantDataSource to it right away.
 */
using System;
using System.Xml;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes
{
    /// <summary>
    /// This class describes the characteristics of a data type.
    /// </summary>
    public class QuantXYDataDescription : IDescription
    {
        #region fields

        /// <summary>
        /// Null until assigned; every QuantXYData constructor assigns it straight after creating
        /// the description.
        /// </summary>
        private IDataSource m_dataSource;

        #endregion

        #region IDescription Members

        IDescription IDescription.Clone()
        {
            throw new NotImplementedException();
        }

        CpdMiningAlgorithm IDescription.CpdMiningAlgorithm
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// A plain slot with no checks: the getter returns exactly what was last assigned, and
        /// QuantXYData then writes the source path onto that object.
        /// </summary>
        IDataSource IDescription.DataSource
        {
            get
            {
                return m_dataSource;
            }
            set
            {
                m_dataSource = value;
            }
        }

        double IDescription.DelayTime
        {
            get { throw new NotImplementedException(); }
        }

        void IDescription.WriteXml(XmlWriter writer)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region IConsistency members

        bool IConsistency.CheckingSuspended
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        bool IConsistency.HasChanged
        {
            get { throw new NotImplementedException(); }
        }

        void IConsistency.MakeConsistent()
        {
            throw new NotImplementedException();
        }

        #endregion

        #region ICloneable members

        object ICloneable.Clone()
        {
            throw new NotImplementedException();
        }

        #endregion

        #region IConvertibleValueContainer methods

        bool IConvertibleValueContainer.ConvertUnits(IPSetUnits units, IUnitsConverter converter)
        {
            throw new NotImplementedException();
        }

        bool IConvertibleValueContainer.UpdatePrecision()
        {
            throw new NotImplementedException();
        }

        #endregion // IConvertibleValueContainer methods
    }
}
