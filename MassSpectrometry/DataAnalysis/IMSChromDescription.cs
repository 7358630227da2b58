using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Contains the descriptive information for an MS chromatogram.
    /// </summary>
    public interface IMSChromDescription : ISpectralChromDescription, IChromDescription, IDescription, IConsistency, ICloneable, IConvertibleValueContainer
    {
        /// <summary>
        /// Drift time range for any mobility frames.
        /// </summary>
        IRange DriftTimeRange
        {
            // Drift time range used for mobility frames.
            get;
            set;
        }//end of property DriftTimeRange

        /// <summary>
        /// The shape that was used to extract a mobility frame.
        /// </summary>
        FrameRegionShape FrameRegionShape
        {
            // Region shape used to extract the mobility frame.
            get;
            set;
        }//end of property FrameRegionShape

        /// <summary>
        /// Description of mass spectrum details.
        /// </summary>
        IMSDetails MSDetails
        {
            // Filter and acquisition details for the chromatogram.
            get;
            set;
        }//end of property MSDetails

        /// <summary>
        /// True if mz regions were excluded.
        /// </summary>
        bool MzRegionsWereExcluded
        {
            // True when some m/z regions were left out of the extraction.
            get;
            set;
        }//end of property MzRegionsWereExcluded

        /// <summary>
        /// Scan range.
        /// </summary>
        IRange ScanRange
        {
            // Range of scans covered.
            get;
            set;
        }//end of property ScanRange

        /// <summary>
        /// Scan segment number.
        /// </summary>
        IRange ScanSegmentNumber
        {
            // Scan segment numbers held as a range.
            get;
            set;
        }//end of property ScanSegmentNumber

        /// <summary>
        /// Time segment number.
        /// </summary>
        IRange TimeSegmentNumber
        {
            // Time segment numbers held as a range.
            get;
            set;
        }//end of property TimeSegmentNumber
    }
}
