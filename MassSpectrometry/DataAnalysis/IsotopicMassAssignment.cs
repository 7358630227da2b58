using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// This enumeration identifies whether a compound is to be evaluated using monoisotopic or
	/// average mass rules.
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum IsotopicMassAssignment
	{
		/// <summary>
		/// Monoisotopic is zero, so it is the default when no assignment is set.
		/// </summary>
		[DisplayTextResourceAttribute("IsotopicMassAssignment_Monoisotopic")]
		Monoisotopic,
		[DisplayTextResourceAttribute("IsotopicMassAssignment_Average")]
		Average
	}

}
