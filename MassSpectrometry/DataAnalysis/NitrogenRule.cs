using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// Specifies whether to use or ignore the nitrogen rule as a molecular or fragment filter
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum NitrogenRule
	{
		/// <summary>
		/// None is zero, so the nitrogen rule is ignored unless set.
		/// </summary>
		[DisplayTextResourceAttribute("NitrogenRule_None")]
		None,
		[DisplayTextResourceAttribute("NitrogenRule_OddElectron")]
		OddElectron,
		[DisplayTextResourceAttribute("NitrogenRule_EvenElectron")]
		EvenElectron
	}

}
