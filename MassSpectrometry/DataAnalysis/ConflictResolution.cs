
namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Defines options for how to handle a conflicted data item.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum ConflictResolution
    {
        /// <summary>
        /// Do not add the data item.
        /// </summary>
        [DisplayTextResource("ConflictResolution_DoNotAdd")]
        DoNotAdd = 0,

        /// <summary>
        /// Duplicate the data item.
        /// </summary>
        [DisplayTextResource("ConflictResolution_Duplicate")]
        Duplicate = 1,

        /// <summary>
        /// Replace the data item.
        /// </summary>
        [DisplayTextResource("ConflictResolution_Replace")]
        Replace = 2
    }
}
