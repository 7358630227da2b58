/*
 * Noise measure kinds, each numbered explicitly from PeakToPeak 0 to AutoRMS 4 and given a
 * display-text resource key.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum NoiseType {
		[DisplayTextResourceAttribute("NoiseType_PeakToPeak")]
		PeakToPeak = 0,
		[DisplayTextResourceAttribute("NoiseType_PeakToPeakDrift")]
		PeakToPeakDrift = 1,
		[DisplayTextResourceAttribute("NoiseType_ASTM")]
		ASTM = 2,
		[DisplayTextResourceAttribute("NoiseType_RMS")]
		RMS = 3,
		/// <summary>
		/// AutoRMS holds the highest value, so a new member given 5 keeps the numbers unique.
		/// </summary>
		[DisplayTextResourceAttribute("NoiseType_AutoRMS")]
		AutoRMS = 4
	}
}
