/*
 * Parameter set for signal-to-noise: signal type, noise definition and multiplier, and either
 * automatic noise range selection or explicit noise regions, with lengths and times given in
 * minutes.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetSignalToNoise : IParameterSet
    {
        bool RunOnIntegration { get; set; }
        ResultAttribute SignalType { get; set; }
        NoiseType NoiseTypeDefinition { get; set; }
        double NoiseMultiplier { get; set; }
        bool AutoNoiseRangeSelection { get; set; }
        RangeCollection NoiseRegions { get; set; }
        double DesiredNoiseLengthInMin { get; set; }
        double MinimumNoiseLengthInMin { get; set; }
        double StartTimeInMin { get; set; }
        double EndTimeInMin { get; set; }
        double NoiseRegionWidthInMin { get; set; }
        new IPSetSignalToNoise Clone();
        new bool Equals(IPSetSignalToNoise other);

        /// <summary>
        /// Read-only; no setter is declared, unlike NoiseMultiplier.
        /// </summary>
        double NoiseMultiplierAutoRMS { get; }
    }
}
