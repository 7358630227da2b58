
namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// Defines options for the approach to use when drawing the
	/// baseline for chromatography peaks.
	/// </summary>
	[DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum BaselinePreferenceType
	{
		/// <summary>
		/// Baseline tangent.
		/// </summary>
		[DisplayTextResource("BaselinePreferenceType_Tangent")]
		Tangent = 1,

		/// <summary>
		/// Baseline drop.
		/// </summary>
		[DisplayTextResource("BaselinePreferenceType_BaselineDrop")]
		BaselineDrop = 0
	}
}
