using System;
using System.Data;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Contains all useful information about the MS Actuals.
    /// </summary>
    public interface IMSActualsInfo : ICloneable
    {
        /// <summary>
        /// Title.
        /// </summary>
        string Title
        {
            // Title shown for the actuals.
            get;
            set;
        }//end of property Title

        /// <summary>
        /// Acquisition time.
        /// </summary>
        double AcquisitionTime
        {
            // Time at which the actuals were recorded.
            get;
            set;
        }//end of property AcquisitionTime

        /// <summary>
        /// Data unit.
        /// </summary>
        DataUnit DataUnit
        {
            // Unit used for displaying values.
            get;
            set;
        }//end of property DataUnit

        /// <summary>
        /// Data value type.
        /// </summary>
        DataValueType DataValueType
        {
            get;
            set;
        }//end of property DataValueType

        /// <summary>
        /// Display precision type.
        /// </summary>
        DisplayPrecisionType PrecisionType
        {
            // Chooses how PrecisionDigits is read.
            get;
            set;
        }//end of property PrecisionType

        /// <summary>
        /// Number of precision digits.
        /// </summary>
        long PrecisionDigits
        {
            // Number of digits shown for the precision type.
            get;
            set;
        }//end of property PrecisionDigits

        /// <summary>
        /// The MS Actuals.
        /// </summary>
        DataSet MSActuals
        {
            // Actuals held in an ADO.NET DataSet; Clone is documented as a deep copy, so the set
            // is copied too.
            get;
            set;
        }//end of property MSActuals

        /// <summary>
        /// Create a deep copy of this object.
        /// </summary>
        /// <returns>Clone.</returns>
        new IMSActualsInfo Clone();
    }
}
