/*
 * Line pattern choices with display-text resource keys. Values are implicit, from Solid at 0
 * through DashDotDot at 4.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// Specifies the line pattern used when displaying data
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum LinePattern {
		/// <summary>
		/// Solid is 0, the value an unset field holds.
		/// </summary>
		[DisplayTextResourceAttribute("LinePattern_Solid")]
		Solid,
		[DisplayTextResourceAttribute("LinePattern_Dash")]
		Dash,
		[DisplayTextResourceAttribute("LinePattern_Dot")]
		Dot,
		[DisplayTextResourceAttribute("LinePattern_DashDot")]
		DashDot,
		[DisplayTextResourceAttribute("LinePattern_DashDotDot")]
		DashDotDot
	};
}
