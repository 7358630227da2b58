using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// This enumeration identifies the source from which a given feature species was derived.
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum IonSpeciesSource
	{
		/// <summary>
		/// Unspecified comes first so it is zero, the value of an uninitialized field.
		/// </summary>
		[DisplayTextResourceAttribute("IonSpeciesSource_Unspecified")]
		Unspecified,
		[DisplayTextResourceAttribute("IonSpeciesSource_TargetSpecies")]
		TargetSpecies,
		[DisplayTextResourceAttribute("IonSpeciesSource_MolecularFeatureAnalysis")]
		MolecularFeatureAnalysis,
		[DisplayTextResourceAttribute("IonSpeciesSource_CpdDatabaseSearch")]
		CpdDatabaseSearch,
		[DisplayTextResourceAttribute("IonSpeciesSource_UserInput")]
		UserInput
	}

}
