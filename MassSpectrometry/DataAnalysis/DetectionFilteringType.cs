
namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Defines settings for detection filter used in peak detection.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum DetectionFilteringType
    {
        /// <summary>
        /// FivePoint filter.
        /// </summary>
        [DisplayTextResource("DetectionFilteringType_FivePoint")]
        FivePoint = 0,

        /// <summary>
        /// SevenPoint filter.
        /// </summary>
        [DisplayTextResource("DetectionFilteringType_SevenPoint")]
        SevenPoint = 1,

        /// <summary>
        /// NinePoint filter.
        /// </summary>
        [DisplayTextResource("DetectionFilteringType_NinePoint")]
        NinePoint = 2
    }
}
