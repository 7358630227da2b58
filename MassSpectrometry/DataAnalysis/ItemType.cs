using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// This enumerations identifies the type of results data element.
	/// </summary>
	public enum ItemType
	{
		/// <summary>
		/// No display text resources here; values follow declaration order.
		/// </summary>
		Analysis,
		Category,
		Chromatogram,
		Spectrum,
		Compound,
		Setting,
		Sequence,
		DifferentialCompound,
		DifferentialAnalysis,
		Wizard,
		MirrorPlot,
		MirrorPlotTop,
		MirrorPlotBottom,
		MirrorPlotDifference
	}

}
