
namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Defines direction of fold changes.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum FoldChangeDirection
    {
        /// <summary>
        /// Indicates that there this is an up regulation.
        /// </summary>
        [DisplayTextResource("ResultAttribute_UpRegulation")]
        UpRegulation = 0,

        /// <summary>
        /// Indicates that there this is a down regulation.
        /// </summary>
        [DisplayTextResource("ResultAttribute_DownRegulation")]
        DownRegulation = 1,

        /// <summary>
        /// Indicates that there is no change in regulation.
        /// </summary>
        [DisplayTextResource("ResultAttribute_NoChange")]
        NoChange = 2,

        /// <summary>
        /// Indicates that determination is indeterminate.
        /// </summary>
        [DisplayTextResource("ResultAttribute_Indeterminant")]
        Indeterminant = 3
    }
}
