/*
 * Bit flags for peak error conditions, each with a display-text resource key. Each named problem
 * owns one bit, from HeightProblem 1 through ThresholdedDataProblem 0x80, then SeriousProblem at
 * 0x400, with 0x100 and 0x200 unnamed.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// Specify different peak error conditions. May be used in any combination.
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	[FlagsAttribute]
	public enum PeakErrorFlags
	{
		/// <summary>
		/// NoProblem is 0, the empty set. Test for it with equality rather than HasFlag, because
		/// HasFlag returns true for 0 on any value.
		/// </summary>
		[DisplayTextResourceAttribute("PeakErrorFlags_NoProblem")]
		NoProblem = 0,
		[DisplayTextResourceAttribute("PeakErrorFlags_HeightProblem")]
		HeightProblem = 1,
		[DisplayTextResourceAttribute("PeakErrorFlags_AreaProblem")]
		AreaProblem = 2,
		[DisplayTextResourceAttribute("PeakErrorFlags_WidthProblem")]
		WidthProblem = 4,
		[DisplayTextResourceAttribute("PeakErrorFlags_SymmetryProblem")]
		SymmetryProblem = 8,
		[DisplayTextResourceAttribute("PeakErrorFlags_MergeProblem")]
		MergeProblem = 0x10,
		[DisplayTextResourceAttribute("PeakErrorFlags_InterferenceProblem")]
		InterferenceProblem = 0x20,
		[DisplayTextResourceAttribute("PeakErrorFlags_Spiky")]
		Spiky = 0x40,
		[DisplayTextResourceAttribute("PeakErrorFlags_ThresholdedDataProblem")]
		ThresholdedDataProblem = 0x80,
		[DisplayTextResourceAttribute("PeakErrorFlags_SeriousProblem")]
		SeriousProblem = 0x400
	}

}
