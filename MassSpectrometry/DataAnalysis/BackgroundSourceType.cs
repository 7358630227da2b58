using System.Linq;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Defines option of where to get background spectrum.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum BackgroundSourceType
    {
        /// <summary>
        /// No background subtraction.
        /// </summary>
        [DisplayTextResource("BackgroundSourceType_None")]
        None = 0,

        /// <summary>
        /// Get from existing background spectrum.
        /// </summary>
        [DisplayTextResource("BackgroundSourceType_DesignatedBackgroundSpectrum")]
        DesignatedBackgroundSpectrum = 1,

        /// <summary>
        /// Get from beginning of the peak.
        /// </summary>
        [DisplayTextResource("BackgroundSourceType_PeakStart")]
        PeakStart = 2,

        /// <summary>
        /// Get from end of the peak.
        /// </summary>
        [DisplayTextResource("BackgroundSourceType_PeakEnd")]
        PeakEnd = 3,

        /// <summary>
        /// Get from beginning and end of the peak.
        /// </summary>
        [DisplayTextResource("BackgroundSourceType_PeakStartAndEnd")]
        PeakStartAndEnd = 4,

        /// <summary>
        /// Get from a range chosen by user.
        /// </summary>
        [DisplayTextResource("BackgroundSourceType_DesignatedTimeRange")]
        DesignatedTimeRange = 5
    }
}
