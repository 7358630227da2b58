/*
 * Chooses how many entries get annotations, with a display-text resource key on each member.
 * Values are implicit, from None at 0 through HighlightedElseBest at 4.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// This enumerations specifies the number of entries to be annotated
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum ItemsToAnnotate
	{
		/// <summary>
		/// A zero-initialized field reads as None.
		/// </summary>
		[DisplayTextResourceAttribute("ItemsToAnnotate_None")]
		None,
		[DisplayTextResourceAttribute("ItemsToAnnotate_All")]
		All,
		[DisplayTextResourceAttribute("ItemsToAnnotate_Best")]
		Best,
		[DisplayTextResourceAttribute("ItemsToAnnotate_Highlighted")]
		Highlighted,
		[DisplayTextResourceAttribute("ItemsToAnnotate_HighlightedElseBest")]
		HighlightedElseBest
	}

}
