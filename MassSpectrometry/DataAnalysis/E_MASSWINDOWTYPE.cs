
namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// 	Describes type of mass window .
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum E_MASSWINDOWTYPE
    {
        /// <summary>
        /// 	Mass window type is Ppm.
        /// </summary>
        [DisplayTextResource("E_MASSWINDOWTYPE_Ppm")]
        ITEM_PPM,

        /// <summary>
        /// 	Mass window type is Da.
        /// </summary>
        [DisplayTextResource("E_MASSWINDOWTYPE_Da")]
        ITEM_DA
    }
}
