using System;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// Default: Single Library Search. All: All Library Search.
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum MultipleLibrarySearchType
	{
		/// <summary>
		/// All is zero and so is the default, even though the summary calls single library search
		/// the default.
		/// </summary>
		[DisplayTextResourceAttribute("MultipleLibrarySearchType_All")]
		All = 0,
		[DisplayTextResourceAttribute("MultipleLibrarySearchType_StopWhenFound")]
		StopWhenFound = 1,
	}

}
