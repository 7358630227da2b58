/*
 * Numbering starts at 1, so no member has the value 0. Both is 3, which numerically equals
 * UnitMass | AccurateMass.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum LibrarySearchType
	{
		[DisplayTextResourceAttribute("LibrarySearchType_UnitMass")]
		UnitMass = 1,
		[DisplayTextResourceAttribute("LibrarySearchType_AccurateMass")]
		AccurateMass = 2,
		[DisplayTextResourceAttribute("LibrarySearchType_Both")]
		Both = 3,
	}

}
