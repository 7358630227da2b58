/*
 * Bit flags describing a peak, each with a display-text resource key. Each member is one bit, from
 * Anomaly 1 to Manual 64, so any combination fits in the low seven bits.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// This enumeration identifies statistical characteristics of a peak.
	/// </summary>
	[System.Flags]
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum PeakFlags
	{
		[DisplayTextResourceAttribute("PeakFlags_NoFlags")]
		NoFlags = 0,
		[DisplayTextResourceAttribute("PeakFlags_Anomaly")]
		Anomaly = 1,
		/// <summary>
		/// For example, Normal | Solvent | Manual is 2 + 4 + 64 = 70.
		/// </summary>
		[DisplayTextResourceAttribute("PeakFlags_Normal")]
		Normal = 2,
		[DisplayTextResourceAttribute("PeakFlags_Solvent")]
		Solvent = 4,
		[DisplayTextResourceAttribute("PeakFlags_TangentSkim")]
		TangentSkim = 8,
		[DisplayTextResourceAttribute("PeakFlags_AreaSum")]
		AreaSum = 16,
		[DisplayTextResourceAttribute("PeakFlags_Negative")]
		Negative = 32,
		[DisplayTextResourceAttribute("PeakFlags_Manual")]
		Manual = 64
	}

}
