/*
 * Target data type choices with display-text resource keys. Values are implicit: Unspecified 0,
 * SmallMolecules 1, Infusion 2 and Proteins 3, so an unset field reads as Unspecified.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum MassHunterTargetDataType
	{
		[DisplayTextResourceAttribute("MassHunterTargetDataType_Unspecified")]
		Unspecified,
		[DisplayTextResourceAttribute("MassHunterTargetDataType_SmallMolecules")]
		SmallMolecules,
		[DisplayTextResourceAttribute("MassHunterTargetDataType_Infusion")]
		Infusion,
		[DisplayTextResourceAttribute("MassHunterTargetDataType_Proteins")]
		Proteins,
	}

}
