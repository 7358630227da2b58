/*
 * Peak width choices, implicitly numbered from Unspecified 0 to HalfTheoreticalWidth 3, each with
 * a display-text resource key.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum PeakWidthOption
	{
		/// <summary>
		/// The resource keys use the prefix PeakWidthFilter_ rather than PeakWidthOption_.
		/// </summary>
		[DisplayTextResourceAttribute("PeakWidthFilter_Unspecified")]
		Unspecified,
		[DisplayTextResourceAttribute("PeakWidthFilter_TheoreticalWidth")]
		TheoreticalWidth,
		[DisplayTextResourceAttribute("PeakWidthFilter_Uncertainty")]
		Uncertainty,
		[DisplayTextResourceAttribute("PeakWidthFilter_HalfTheoreticalWidth")]
		HalfTheoreticalWidth
	}
}
