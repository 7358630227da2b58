/*
 * Lists icon statuses, each tied to a display text resource key in the named resources assembly.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum IconStatus
    {
        /// <summary>
        /// Unspecified has the value 0, so a default-initialized IconStatus field holds it.
        /// </summary>
        [DisplayTextResource("IconStatus_Unspecified")]
        Unspecified = 0,
        [DisplayTextResource("IconStatus_None")]
        None = 1,
        [DisplayTextResource("IconStatus_PurityPass")]
        PurityPass = 2,
        [DisplayTextResource("IconStatus_PurityFail")]
        PurityFail = 3,
        [DisplayTextResource("IconStatus_PurityCannotMeasure")]
        PurityCannotMeasure = 4
    }
}
