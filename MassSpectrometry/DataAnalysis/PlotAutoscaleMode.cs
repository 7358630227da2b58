using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// Specifies whether autoscale applies to x-values, y-values, or both
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum PlotAutoscaleMode {
		/// <summary>
		/// Explicit values; X is zero and so the default.
		/// </summary>
		[DisplayTextResourceAttribute("PlotAutoscaleMode_X")]
		X=0,
		[DisplayTextResourceAttribute("PlotAutoscaleMode_Y")]
		Y=1,
		[DisplayTextResourceAttribute("PlotAutoscaleMode_XY")]
		XY=2
	}
}
