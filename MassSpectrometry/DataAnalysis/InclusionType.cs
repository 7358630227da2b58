/*
 * Lists ways to include or exclude items, each mapped to a display text resource.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum InclusionType
    {
        /// <summary>
        /// Include has the value 0, so an unassigned InclusionType field starts as Include.
        /// </summary>
        [DisplayTextResource("InclusionType_Include")]
        Include = 0,
        [DisplayTextResource("InclusionType_Exclude")]
        Exclude = 1,
        [DisplayTextResource("InclusionType_OnlyThese")]
        OnlyThese = 2,
        [DisplayTextResource("InclusionType_AllButThese")]
        AllButThese = 3
    }
}
