/*
 * Lists isotope model kinds, each with a display-text resource key. Values are implicit and follow
 * declaration order, from Unspecified at 0 through Biological at 5.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// This enumeration identifies the isotope model applied to a compound.
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum IsotopeModelType
	{
		/// <summary>
		/// Unspecified takes 0, so an unset field reads as Unspecified.
		/// </summary>
		[DisplayTextResourceAttribute("IsotopeModelType_Unspecified")]
		Unspecified,
		[DisplayTextResourceAttribute("IsotopeModelType_Peptides")]
		Peptides,
		[DisplayTextResourceAttribute("IsotopeModelType_CommonOrganicMolecules")]
		CommonOrganicMolecules,
		[DisplayTextResourceAttribute("IsotopeModelType_Unbaised")]
		Unbaised,
		[DisplayTextResourceAttribute("IsotopeModelType_Glycan")]
		Glycan,
		[DisplayTextResourceAttribute("IsotopeModelType_Biological")]
		Biological,
	}

}
