/*
 * Operating range choices with display-text resource keys, implicitly numbered None 0,
 * SpecificRange 1 and ChromatogramRange 2. An unset field reads as None.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum MzOperatingRange
	{
		[DisplayTextResourceAttribute("MzOperatingRange_None")]
		None,
		[DisplayTextResourceAttribute("MzOperatingRange_SpecificRange")]
		SpecificRange,
		[DisplayTextResourceAttribute("MzOperatingRange_ChromatogramRange")]
		ChromatogramRange
	}
}
