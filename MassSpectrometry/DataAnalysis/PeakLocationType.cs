using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// Specifies whether a peak is located by its top or its centroid
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum PeakLocationType
	{
		/// <summary>
		/// Top is zero and so the default location type.
		/// </summary>
		[DisplayTextResourceAttribute("PeakLocationType_Top")]
		Top, 
		[DisplayTextResourceAttribute("PeakLocationType_Centroid")]
		Centroid
	}

}
