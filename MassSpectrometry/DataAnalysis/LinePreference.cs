/*
 * Bit flags naming which line attributes apply. The single bits are Color 1, Pattern 2 and Weight
 * 4, and they may be OR-ed together.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	#region Enumeration LinePreference
	/// <summary>
	/// Describes line color, pattern, weight
	/// </summary>
	[Flags()]
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum LinePreference {
		[DisplayTextResourceAttribute("LinePreference_None")]
		None = 0,
		[DisplayTextResourceAttribute("LinePreference_Color")]
		Color = 1,
		[DisplayTextResourceAttribute("LinePreference_Pattern")]
		Pattern = 2,
		[DisplayTextResourceAttribute("LinePreference_Weight")]
		Weight = 4,
		/// <summary>
		/// PatternWeight is 6, which is Pattern (2) | Weight (4).
		/// </summary>
		[DisplayTextResourceAttribute("LinePreference_PatternWeight")]
		PatternWeight = 6,
		/// <summary>
		/// ColorPatternWeight is 7, with all three bits set.
		/// </summary>
		[DisplayTextResourceAttribute("LinePreference_ColorPatternWeight")]
		ColorPatternWeight = 7
	}
	#endregion
}
