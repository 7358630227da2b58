/*
 * Exposes an isotope pattern's m/z statistics, its spectrum array with start, delta and signal-end
 * values, and a peak list.
 */
namespace IsotopePatternCalculator
{
	public interface IIsotopePattern
	{
		double MZMono { get; }
		double MZCentroid { get; }
		double MZAtMax { get; }
		double MZStandardDeviationSquared { get; }
		double[] Spectrum { get; }
		double StartMZ { get; }
		double DeltaMZ { get; }
		int SignalEnd { get; }
		BasicTypes.PeakList Peaks { get; }
	}
}
