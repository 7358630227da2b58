/*
 * Bit flags for peak status, each with a display-text resource key. Accepted 1, Inspect 2 and
 * Rejected 4 can be combined.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// This enumeration identifies different status designations of Peaks.
	/// </summary>
	[System.Flags]
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum PeakStatus
	{
		[DisplayTextResourceAttribute("PeakStatus_Unspecified")]
		Unspecified = 0,
		[DisplayTextResourceAttribute("PeakStatus_Accepted")]
		Accepted = 1,
		[DisplayTextResourceAttribute("PeakStatus_Inspect")]
		Inspect = 2,
		[DisplayTextResourceAttribute("PeakStatus_Rejected")]
		Rejected = 4,
		/// <summary>
		/// All is 7, the OR of the three single bits, so (status &amp; All) is nonzero for any
		/// named status.
		/// </summary>
		[DisplayTextResourceAttribute("PeakStatus_All")]
		All = 7
	}

}
