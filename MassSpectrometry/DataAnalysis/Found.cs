
namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Defines values for value attribute Found.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum Found
    {
        /// <summary>
        /// Indicates that the result was found in the reference data file.
        /// </summary>
        [DisplayTextResource("Found_InReference")]
        InReference = 0,

        /// <summary>
        /// Indicates that the result was found in the sample data file.
        /// </summary>
        [DisplayTextResource("Found_InSample")]
        InSample = 1,

        /// <summary>
        /// Indicates that the result was found in both the reference and the sample data files.
        /// </summary>
        [DisplayTextResource("Found_InBoth")]
        InBoth = 2
    }
}
