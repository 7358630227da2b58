/*
 * Names the groups a results item can belong to. Values are implicit and follow declaration order,
 * from UserChromatogram at 0 to SpectrumMirrorPlot at 14. Every member except one carries a
 * display-text resource key.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// This enumeration identifies the results data group in which an item is to be found.
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum ItemGroup
	{
		[DisplayTextResourceAttribute("ItemGroup_UserChromatogram")]
		UserChromatogram,
		[DisplayTextResourceAttribute("ItemGroup_UserSpectrum")]
		UserSpectrum,
		[DisplayTextResourceAttribute("ItemGroup_Compounds")]
		Compounds,
		[DisplayTextResourceAttribute("ItemGroup_Analyses")]
		Analyses,
		[DisplayTextResourceAttribute("ItemGroup_Temporary")]
		Temporary,
		[DisplayTextResourceAttribute("ItemGroup_BackgroundSpectrum")]
		BackgroundSpectrum,
		[DisplayTextResourceAttribute("ItemGroup_MethodSettings")]
		MethodSettings,
		[DisplayTextResourceAttribute("ItemGroup_ApplicationSettings")]
		ApplicationSettings,
		[DisplayTextResourceAttribute("ItemGroup_ResultSequences")]
		ResultSequences,
		[DisplayTextResourceAttribute("ItemGroup_DifferentialResult")]
		DifferentialResult,
		[DisplayTextResourceAttribute("ItemGroup_DifferentialAnalysis")]
		DifferentialAnalysis,

		/// <summary>
		/// WizardSettings has no resource key attribute, yet it still takes the number 11, so the
		/// members after it start at 12.
		/// </summary>
		WizardSettings,

		[DisplayTextResourceAttribute("ItemGroup_SampleCpdResults")]
		SampleCpdResults,
		[DisplayTextResourceAttribute("ItemGroup_ReferenceCpdResults")]
		ReferenceCpdResults,
		/// <summary>
		/// A member added after SpectrumMirrorPlot would get 15 and leave earlier values unchanged,
		/// while one inserted higher up shifts every member that follows.
		/// </summary>
		[DisplayTextResourceAttribute("ItemGroup_SpectrumMirrorPlot")]
		SpectrumMirrorPlot,

	}

}
