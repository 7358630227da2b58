
namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Defines options for finding the closest.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum ClosestType
    {
        /// <summary>
        /// Find closest. Y value is closest to the peak point.
        /// </summary>
        [DisplayTextResource("ClosestType_Closest")]
        Closest = 0,

        /// <summary>
        /// Find closest, but not greater. Y value is the closest and not greater than the peak point.
        /// </summary>
        [DisplayTextResource("ClosestType_ClosestNotGreater")]
        ClosestNotGreater = 1,

        /// <summary>
        /// Find closest, but not less. Y value is the closest and not less then the peak point.
        /// </summary>
        [DisplayTextResource("ClosestType_ClosestNotLess")]
        ClosestNotLess = 2
    }
}
