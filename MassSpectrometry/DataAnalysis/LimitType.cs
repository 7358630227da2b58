/*
 * Selects how a limit applies. Implicit values are NoLimit 0, Inclusive 1 and Exclusive 2, so an
 * unset field means NoLimit.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Specifies limits
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum LimitType
	{
		[DisplayTextResourceAttribute("LimitType_NoLimit")]
		NoLimit,
		[DisplayTextResourceAttribute("LimitType_Inclusive")]
		Inclusive,
		[DisplayTextResourceAttribute("LimitType_Exclusive")]
		Exclusive,
	}

}
