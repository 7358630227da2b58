using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// Specifies how peaks are shaded when drawn with antialiased dotted tube graphics.
	/// None draws empty bounds, translucent and solid fill inside the volume translucently or opaquely
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum PeakFillStyle {
		/// <summary>
		/// None is zero, so peaks are drawn unfilled by default.
		/// </summary>
		[DisplayTextResourceAttribute("PeakFillStyle_None")]
		None,
		[DisplayTextResourceAttribute("PeakFillStyle_Translucent")]
		Translucent,
		[DisplayTextResourceAttribute("PeakFillStyle_Solid")]
		Solid
	}

}
