/*
 * Names the integrator algorithms that can be requested, each with a display-text resource key. No
 * values are written, so they run from 0 to 12 in declaration order.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// Used for algorithm specification in GetIntegrator()
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum IntegratorAlgorithm
	{
		/// <summary>
		/// Unspecified comes first and so takes 0, the value any zero-initialized field holds.
		/// </summary>
		[DisplayTextResourceAttribute("IntegratorAlgorithm_Unspecified")]
		Unspecified,
		[DisplayTextResourceAttribute("IntegratorAlgorithm_Rte")]
		Rte,
		[DisplayTextResourceAttribute("IntegratorAlgorithm_Genie")]
		Genie,
		[DisplayTextResourceAttribute("IntegratorAlgorithm_ChemStation")]
		ChemStation,
		[DisplayTextResourceAttribute("IntegratorAlgorithm_Claire")]
		Claire,
		[DisplayTextResourceAttribute("IntegratorAlgorithm_OriginalMsMs")]
		OriginalMsMs,
		[DisplayTextResourceAttribute("IntegratorAlgorithm_FlatLcMsMs")]
		FlatLcMsMs,
		[DisplayTextResourceAttribute("IntegratorAlgorithm_LcMsMs")]
		LcMsMs,
		[DisplayTextResourceAttribute("IntegratorAlgorithm_FlatGcMs")]
		FlatGcMs,
		[DisplayTextResourceAttribute("IntegratorAlgorithm_GcMs")]
		GcMs,
		[DisplayTextResourceAttribute("IntegratorAlgorithm_PlaygroundMsMs")]
		PlaygroundMsMs,
		[DisplayTextResourceAttribute("IntegratorAlgorithm_Agile")]
		Agile,
		/// <summary>
		/// Agile2 is 12, and inserting a member anywhere above it would renumber every later
		/// member.
		/// </summary>
		[DisplayTextResourceAttribute("IntegratorAlgorithm_Agile2")]
		Agile2
	}
}
