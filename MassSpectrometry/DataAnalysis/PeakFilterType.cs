using System;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// Identifies different peak filters to be applied to peak tables during analysis.
	/// <para>Values can be combined to apply multiple filters during a single method exectution.</para>
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	[FlagsAttribute]
	public enum PeakFilterType
	{
		/// <summary>
		/// Bit flags, one bit per filter, so several filters can be combined; Unspecified is zero,
		/// meaning no filter.
		/// </summary>
		[DisplayTextResourceAttribute("PeakFilterType_Unspecified")]
		Unspecified = 0,
		[DisplayTextResourceAttribute("PeakFilterType_MaximumCount")]
		MaximumCount = 1,
		[DisplayTextResourceAttribute("PeakFilterType_DisplayThreshold")]
		DisplayThreshold = 2,
		[DisplayTextResourceAttribute("PeakFilterType_SignalToNoiseThreshold")]
		SignalToNoiseThreshold = 4,
		[DisplayTextResourceAttribute("PeakFilterType_PeakHeightAbsThreshold")]
		PeakHeightAbsThreshold = 8,
		[DisplayTextResourceAttribute("PeakFilterType_PeakHeightPctThreshold")]
		PeakHeightPctThreshold = 16,
		[DisplayTextResourceAttribute("PeakFilterType_PeakAreaAbsThreshold")]
		PeakAreaAbsThreshold = 32,
		[DisplayTextResourceAttribute("PeakFilterType_PeakAreaPctThreshold")]
		PeakAreaPctThreshold = 64,
	}


}
