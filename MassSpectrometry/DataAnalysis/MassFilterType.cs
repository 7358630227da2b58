/*
 * Two mass filter kinds with display-text resource keys. FragmentMass is 0, the unset value, and
 * NeutralLoss is 1.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum MassFilterType
	{
		[DisplayTextResourceAttribute("MassFilterType_FragmentMass")]
		FragmentMass,
		[DisplayTextResourceAttribute("MassFilterType_NeutralLoss")]
		NeutralLoss
	}

}
