
namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Defines options on check data items in the source tree.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum CheckMarkStatus
    {
        /// <summary>
        /// No checkbox.
        /// </summary>
        [DisplayTextResource("CheckMarkStatus_None")]
        None = 0,

        /// <summary>
        /// Checkbox is checked.
        /// </summary>
        [DisplayTextResource("CheckMarkStatus_Checked")]
        Checked = 1,

        /// <summary>
        /// Checkbox is unchecked.
        /// </summary>
        [DisplayTextResource("CheckMarkStatus_Unchecked")]
        Unchecked = 2
    }
}
