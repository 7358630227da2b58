using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// This enumerations describes the type of data to be handled
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum PeakSpectrumDataType
	{
		/// <summary>
		/// Unspecified is zero and so is the default data type.
		/// </summary>
		[DisplayTextResourceAttribute("PeakSpectrumDataType_Unspecified")]
		Unspecified,
		[DisplayTextResourceAttribute("PeakSpectrumDataType_MS")]
		MS,
		[DisplayTextResourceAttribute("PeakSpectrumDataType_MSMS")]
		MSMS,
		[DisplayTextResourceAttribute("PeakSpectrumDataType_UV")]
		UV
	}

}
