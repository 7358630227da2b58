
namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Status of a compound after statistical filtering. The manual values override filter results,
    /// and Inspect marks compounds for review even when they pass the filters.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum CpdStatus
    {
        /// <summary>
        /// Don't want a position to be tagged in the group yet
        /// </summary>
        [DisplayTextResource("CpdStatus_Unspecified")]
        Unspecified = 0,

        /// <summary>
        /// Passed all statistical filters (user specific)
        /// </summary>
        [DisplayTextResource("CpdStatus_Accepted")]
        Accepted = 1,

        /// <summary>
        /// Manually want to INCLUDE a compound no questions asked
        /// </summary>
        [DisplayTextResource("CpdStatus_AcceptedManual")]
        AcceptedManual = 2,

        /// <summary>
        /// Certain serets compounds will be tagged must inspect even if they pass filters
        /// </summary>
        [DisplayTextResource("CpdStatus_Inspect")]
        Inspect =3,

        /// <summary>
        /// Did not pass filters
        /// </summary>
        [DisplayTextResource("CpdStatus_Rejected")]
        Rejected =4,

        /// <summary>
        /// Manually want to exclude a compound no questions asked
        /// </summary>
        [DisplayTextResource("CpdStatus_RejectedManual")]
        RejectedManual = 5,
    }
}
