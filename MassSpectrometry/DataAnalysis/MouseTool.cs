/*
 * Holds two enums. MFEMode has three explicitly numbered values, 0 to 2, and no display
 * attributes. MouseTool lists the predefined mouse behaviours, numbered explicitly from
 * RangeSelection 0 to ManualPeakChange 6, each with a display-text resource key.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	public enum MFEMode
	{
		/// <summary>
		/// NORMAL is 0, the value a zero-initialized field holds.
		/// </summary>
		NORMAL = 0,
		RECURSIVE_STAGE_1 = 1,
		RECURSIVE_STAGE_2 = 2
	}

	#region Enumeration: MouseTool
	/// <summary>
	/// Predefined mouse behaviors
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum MouseTool
	{
		[DisplayTextResourceAttribute("MouseTool_RangeSelection")]
		RangeSelection = 0,
		[DisplayTextResourceAttribute("MouseTool_PeakSelection")]
		PeakSelection = 1,
		[DisplayTextResourceAttribute("MouseTool_ManualIntegration")]
		ManualIntegration = 2,
		[DisplayTextResourceAttribute("MouseTool_WalkSpectrum")]
		WalkSpectrum = 3,
		[DisplayTextResourceAttribute("MouseTool_Annotation")]
		Annotation = 4,
		[DisplayTextResourceAttribute("MouseTool_DeltaMassCaliper")]
		DeltaMassCaliper = 5,
		[DisplayTextResourceAttribute("MouseTool_ManualPeakChange")]
		ManualPeakChange = 6
	}
	#endregion
}
