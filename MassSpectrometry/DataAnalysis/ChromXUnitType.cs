
namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Defines data units for chromatography X-axis.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum ChromXUnitType
    {
        /// <summary>
        /// Minutes.
        /// </summary>
        [DisplayTextResource("ChromXUnitType_Minutes")]
        Minutes = 0,

        /// <summary>
        /// Seconds.
        /// </summary>
        [DisplayTextResource("ChromXUnitType_Seconds")]
        Seconds = 1,

        /// <summary>
        /// Scan number.
        /// </summary>
        [DisplayTextResource("ChromXUnitType_ScanNumbers")]
        ScanNumbers = 2
    }
}
