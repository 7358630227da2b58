/*
 * Mass defect tolerance kinds with display-text resource keys. Implicit values are
 * ConstantSymmetric 0, ConstantAsymmetric 1 and Variable 2, so an unset field means
 * ConstantSymmetric.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum MassDefectToleranceType {
		[DisplayTextResourceAttribute("MassDefectToleranceType_ConstantSymmetric")]
		ConstantSymmetric,
		[DisplayTextResourceAttribute("MassDefectToleranceType_ConstantAsymmetric")]
		ConstantAsymmetric,
		[DisplayTextResourceAttribute("MassDefectToleranceType_Variable")]
		Variable
	}

}
