
namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// 	Describes  the available item types in the user editable databases.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum E_ITEMTYPE
    {
        /// <summary>
        /// 	Default databases that come with the B.02.00 version of Qualitative Analysis. Default databases cannot be deleted or modified.
        /// </summary>
        [DisplayTextResource("Preset_Item")]
        ITEM_PRESET,

        /// <summary>
        /// 	Databases created by the user. Custom databases can be deleted and modified.
        /// </summary>
        [DisplayTextResource("Custom_Item")]
        ITEM_CUSTOM
    }
}
