/*
 * Pointer tip styles numbered explicitly from None 0 to NonFillTriangle 3, with Unspecified at 4.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// Specifies pointer tip style
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum PointerTip {
		[DisplayTextResourceAttribute("PointerTip_None")]
		None=0,
		[DisplayTextResourceAttribute("PointerTip_Arrow")]
		Arrow=1,
		[DisplayTextResourceAttribute("PointerTip_FilledTriangle")]
		FilledTriangle=2,
		[DisplayTextResourceAttribute("PointerTip_NonFillTriangle")]
		NonFillTriangle=3,
		/// <summary>
		/// Unspecified uses the bare resource key Unspecified rather than a key with the
		/// PointerTip_ prefix.
		/// </summary>
		[DisplayTextResourceAttribute("Unspecified")]
		Unspecified = 4
	}
}
