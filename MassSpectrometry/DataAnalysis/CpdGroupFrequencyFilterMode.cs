
namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Options for group frequency filter modes.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum CpdGroupFrequencyFilterMode
    {
        /// <summary>
        /// Don't want a position to be tagged in the group yet
        /// </summary>
        [DisplayTextResource("CpdGroupFrequencyFilterMode_Unspecified")]
        Unspecified = 0,

        /// <summary>
        /// filter will be against # of files, not percentage of files (0,1,2,3....)
        /// </summary>
        [DisplayTextResource("CpdGroupFrequencyFilterMode_NumberOfFiles")]
        NumberOfFiles = 1,

        /// <summary>
        /// default filter assumes percentage (0, 0.25, 0.50, 0.75, 1.00) 
        /// </summary>
        [DisplayTextResource("CpdGroupFrequencyFilterMode_PctOfFiles")]
        PctOfFiles = 2,
    }
}
