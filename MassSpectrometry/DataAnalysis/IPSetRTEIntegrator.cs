/*
 * Extends the peak-find parameter set with the RTE integrator settings: data point sampling,
 * smoothing, detection filtering, start and stop thresholds, peak location and baseline handling.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetRTEIntegrator : IPSetPeakFind
    {
        // Primary RTE Parameters
        long DataPointSampling { get; set; }
        bool Smoothing { get; set; }
        DetectionFilteringType DetectionFiltering { get; set; }
        double StartThreshold { get; set; }
        double StopThreshold { get; set; }
        PeakLocationType PeakLocation { get; set; }
        long BaselineReset { get; set; }
        double BaselineValley { get; set; }
        BaselinePreferenceType BaselinePreference { get; set; }
        /// <summary>
        /// A typed copy that hides the base Clone.
        /// </summary>
        new IPSetRTEIntegrator Clone();
        new bool Equals(IPSetRTEIntegrator other);
    }
}
