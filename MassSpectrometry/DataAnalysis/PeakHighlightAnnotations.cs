using System;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// Specifies options for highlight annotation of point series
	/// </summary>
	[Flags]
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum PeakHighlightAnnotations {
		[DisplayTextResourceAttribute("PeakHighlightAnnotations_None")]
		None = 0,
		[DisplayTextResourceAttribute("PeakHighlightAnnotations_Arrow")]
		Arrow = 1,
		[DisplayTextResourceAttribute("PeakHighlightAnnotations_Lines")]
		Lines = 2,
		/// <summary>
		/// Arrow | Bold gives 5, and all three together give 7.
		/// </summary>
		[DisplayTextResourceAttribute("PeakHighlightAnnotations_Bold")]
		Bold = 4
	}

}
