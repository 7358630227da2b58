using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// This enumeration identifies the source from which a given feature molecular formula was derived.
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum MolecularFormulaSource
	{
		/// <summary>
		/// Unspecified is zero; the remaining members name where a molecular formula came from.
		/// </summary>
		[DisplayTextResourceAttribute("MolecularFormulaSource_Unspecified")]
		Unspecified,
		[DisplayTextResourceAttribute("MolecularFormulaSource_TargetFormula")]
		TargetFormula,
		[DisplayTextResourceAttribute("MolecularFormulaSource_MolecularFormulaGeneration")]
		MolecularFormulaGeneration,
		[DisplayTextResourceAttribute("MolecularFormulaSource_CpdDatabaseSearch")]
		CpdDatabaseSearch
	}

}
