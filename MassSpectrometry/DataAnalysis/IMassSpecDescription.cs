using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Contains the descriptive information for a mass spectrum.
    /// </summary>
    public interface IMassSpecDescription : ISpecDescription, IConsistency, ICloneable, IConvertibleValueContainer
    {
        /// <summary>
        /// Start drift time bin for any mobilty frames.
        /// </summary>
        IRange DriftTimeRange
        {
            // Drift time range used for mobility frames.
            get;
            set;
        }//end of property DriftTimeRange

        /// <summary>
        /// If the data object was extracted it is because this is a frame.
        /// This property can be used to record the shape specified that was used to extract a mobility frame.
        /// </summary>
        FrameRegionShape FrameRegionShape
        {
            // Shape used when this spectrum was extracted as a mobility frame.
            get;
            set;
        }//end of property FrameRegionShape

        /// <summary>
        /// Description of mass spectrum details.
        /// </summary>
        IMSDetails MSDetails
        {
            get;
            set;
        }//end of property MSDetails

        /// <summary>
        /// Scan IDs, most likely be implemented as list of Int32.
        /// </summary>
        ICoreList<int> ScanIDs
        {
            // Scan IDs combined into this spectrum; more than one when scans were summed.
            get;
            set;
        }//end of property ScanIDs
    }
}
