/*
 * Defines two enums with display-text resource keys: RTMatchPenalty, with Gaussian 0 or
 * Trapezoidal 1, and RTPenalty, with Multiplicative 0 or Additive 1.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum RTMatchPenalty
	{
		[DisplayTextResourceAttribute("RTMatchPenalty_Gaussian")]
		Gaussian,
		[DisplayTextResourceAttribute("RTMatchPenalty_Trapezoidal")]
		Trapezoidal
	}

	/// <summary>
	/// RTPenalty is independent of RTMatchPenalty. Each starts at 0, so unset fields read as
	/// Gaussian and Multiplicative.
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum RTPenalty {
		[DisplayTextResourceAttribute("RTPenalty_Multiplicative")]
		Multiplicative,
		[DisplayTextResourceAttribute("RTPenalty_Additive")]
		Additive
	}

}
