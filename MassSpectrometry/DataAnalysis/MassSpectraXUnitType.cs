using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	#region ENUM: MassSpectraXUnitType
	/// <summary>
	/// Describes whether mass spectra x-values are in m/z or flight time
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum MassSpectraXUnitType {
		/// <summary>
		/// MbyZ is zero, so x-values default to m/z.
		/// </summary>
		[DisplayTextResourceAttribute("MassSpectraXUnitType_MbyZ")]
		MbyZ,
		[DisplayTextResourceAttribute("MassSpectraXUnitType_FlightTime")]
		FlightTime
	}
	#endregion
}
