namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Filters applied to compound groups. Unlike its siblings, this interface does not extend
    /// IParameterSet and has no Clone or Equals. Each member ending in MFE is a separate copy of
    /// the member of the same name, so the two sets are changed independently.
    /// </summary>
    public interface IPSetCpdGroupFilters
    {

        /// <summary>
        /// Minimum sample frequency value
        /// </summary>
        int FrequencyMin { get; set; }
        /// <summary>
        /// Separate from FrequencyMin; a change to one does not affect the other.
        /// </summary>
        int FrequencyMinMFE { get; set; }
        /// <summary>
        /// Minimum sample frequency percentage
        /// </summary>
        int FrequencyMinPct { get; set; }
        /// <summary>
        /// Separate from FrequencyMinPct.
        /// </summary>
        int FrequencyMinPctMFE { get; set; }

        /// <summary>
        /// Group filter mode for sample frequency
        /// </summary>
        CpdGroupFilterMode FrequencyGroup { get; set; }
        /// <summary>
        /// FrequencyGroup and FrequencyGroupMFE are separate values, so setting one leaves the
        /// other unchanged.
        /// </summary>
        CpdGroupFilterMode FrequencyGroupMFE { get; set; }
        /// <summary>
        /// Selects the frequency filter mode; its MFE copy follows on the next line.
        /// </summary>
        CpdGroupFrequencyFilterMode FrequencyFilterMode { get; set; }
        CpdGroupFrequencyFilterMode FrequencyFilterModeMFE { get; set; }

        /// <summary>
        /// Use compound peak volume relative to the maximum volume in the sample
        /// </summary>
        bool VolumeRelativeEnabled { get; set; }

        /// <summary>
        /// Compound peak volume relative to maximum peak volume minimum
        /// </summary>
        double VolumeRelative { get; set; }


        /// <summary>
        /// Use minimum absolute volume filter
        /// </summary>
        bool VolumeAbsoluteEnabled { get; set; }

        /// <summary>
        /// Minimum absolute peak volume
        /// </summary>
        long VolumeAbsolute { get; set; }

        /// <summary>
        /// Use minimum MFE score filter
        /// </summary>
        bool MFEScoreMinEnabled { get; set; }

        /// <summary>
        /// Minimum MFE score
        /// </summary>
        double MFEScoreMin { get; set; }

        /// <summary>
        /// Use peak height relative to peak with maximum height in sample
        /// </summary>
        bool HeightRelativeEnabled { get; set; }

        /// <summary>
        /// Peak height relative to peak with maximum height in sample
        /// </summary>
        double HeightRelative { get; set; }

        /// <summary>
        /// Use minimum absolute peak height
        /// </summary>
        bool HeightAbsoluteEnabled { get; set; }

        /// <summary>
        /// Minimum absolute peak height
        /// </summary>
        long HeightAbsolute { get; set; }

        /// <summary>
        /// Use minimum TGT score
        /// </summary>
        bool TgtScoreMinEnabled { get; set; }

        /// <summary>
        /// Minimum TGT score
        /// </summary>
        double TgtScoreMin { get; set; }


        /// <summary>
        /// Limit to N peaks with largest volume in sample
        /// </summary>
        bool LimitToLargestNEnabled { get; set; }
        /// <summary>
        /// Separate from LimitToLargestNEnabled.
        /// </summary>
        bool LimitToLargestNEnabledMFE { get; set; }

        /// <summary>
        /// Limit to N peaks with largest volume in sample. N
        /// </summary>
        long LimitToLargestN { get; set; }
        /// <summary>
        /// The N used with LimitToLargestNEnabledMFE.
        /// </summary>
        long LimitToLargestNMFE { get; set; }
    }
}
