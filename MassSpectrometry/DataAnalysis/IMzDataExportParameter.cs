using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// MzData Export parameter interface.
    /// </summary>
    public interface IMzDataExportParameter : ICloneable
    {
        /// <summary>
        /// MzData export options.
        /// </summary>
        IPSetMzDataExportOptions MzDataExportOptions
        {
            // General options for mzData export.
            get;
            set;
        }//end of property MzDataExportOptions

        /// <summary>
        /// Peak filters and peak clustering parameters for MS.
        /// </summary>
        IPSetPeakFilter MsPeakFilters
        {
            // MS and MS/MS each have their own filter and charge settings.
            get;
            set;
        }//end of property MsPeakFilters

        /// <summary>
        /// Peak filters and peak clustering parameters for MSMS.
        /// </summary>
        IPSetPeakFilter MsMsPeakFilters
        {
            get;
            set;
        }//end of property MsMsPeakFilters

        /// <summary>
        /// ChargeState parameters for MS.
        /// </summary>
        IPSetChargeStateAssignment MsChargeStateParameters
        {
            get;
            set;
        }//end of property MsChargeStateParameters

        /// <summary>
        /// ChargeState parameters for MSMS.
        /// </summary>
        IPSetChargeStateAssignment MsMsChargeStateParameters
        {
            get;
            set;
        }//end of property MsMsChargeStateParameters

        /// <summary>
        /// TOF peak finder pset.
        /// </summary>
        IPSetTofPeakFinder TofPeakFindParameters
        {
            // Peak finder settings for TOF data.
            get;
            set;
        }//end of property TofPeakFindParameters

        /// <summary>
        /// Use date file name to be file name flag.
        /// </summary>
        bool UseDefaultFileName
        {
            // When true the output is expected to use the data file name, and FileName is ignored.
            get;
            set;
        }//end of property UseDefaultFileName

        /// <summary>
        /// Output file name.
        /// </summary>
        string FileName
        {
            // Output file name for export.
            get;
            set;
        }//end of property FileName

        /// <summary>
        /// Create a deep copy of this object.
        /// </summary>
        /// <returns>Clone.</returns>
        new IMzDataExportParameter Clone();

        /// <summary>
        /// This method compares two object for equality.
        /// </summary>
        /// <param name="other">The object to compare this object to.</param>
        /// <returns>True if the objects are equal.</returns>
        bool Equals(IMzDataExportParameter other);
    }
}
