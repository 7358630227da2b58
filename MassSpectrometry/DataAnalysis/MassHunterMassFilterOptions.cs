/*
 * Filter choices implicitly numbered from Unspecified at 0 through Exclude at 3, each with a
 * display-text resource key.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum MassHunterMassFilterOptions
	{
		/// <summary>
		/// The resource keys use the prefix MassHunterMassFilter_ rather than the enum's full name.
		/// </summary>
		[DisplayTextResourceAttribute("MassHunterMassFilter_Unspecified")]
		Unspecified,
		[DisplayTextResourceAttribute("MassHunterMassFilter_Include")]
		Include,
		[DisplayTextResourceAttribute("MassHunterMassFilter_IncludeForce")]
		IncludeForce,
		[DisplayTextResourceAttribute("MassHunterMassFilter_Exclude")]
		Exclude,
	}

}
