
namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Defines options for the method to use when performing baseline correction.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum BaselineCorrectionType
    {
        /// <summary>
        /// Classical correction.
        /// </summary>
        [DisplayTextResource("BaselineCorrectionType_Classical")]
        Classical = 0,

        /// <summary>
        /// No penetration correction.
        /// </summary>
        [DisplayTextResource("BaselineCorrectionType_NoPenetration")]
        NoPenetration = 1,

        /// <summary>
        /// Advanced correction.
        /// </summary>
        [DisplayTextResource("BaselineCorrectionType_Advanced")]
        Advanced = 2
    }
}
