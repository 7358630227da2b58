using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// Specifies the type of normalization to be applied. 
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")] 
	public enum NormalizationModes {
		/// <summary>
		/// None is zero, so no normalization is applied by default.
		/// </summary>
		[DisplayTextResourceAttribute("NormalizationModes_None")]
		None,
		[DisplayTextResourceAttribute("NormalizationModes_Each")]
		Each,
		[DisplayTextResourceAttribute("NormalizationModes_All")]
		All
	}

}
