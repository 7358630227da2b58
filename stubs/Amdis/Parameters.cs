// Part of the stand-in for the vendor deconvolution engine (namespace
// Agilent.MassSpectrometry.DataAnalysis.AMDIS; see ChromData.cs): the parameter sets that
// SearchReview/Deconvolutor.cs fills in, with the members it sets.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Agilent.MassSpectrometry.DataAnalysis.AMDIS
{
    public enum MzDeltaUnits { DaltonUnits, PpmUnits }

    /// <summary>An m/z range excluded from the spectra.</summary>
    public struct DoubleRangeD
    {
        public double Start;
        public double End;
    }

    /// <summary>A time range with the limits it may take.</summary>
    public class RangeParameter
    {
        public RangeParameter(MinMaxRange value, MinMaxRange limit)
        {
            Value = value;
            Limit = limit;
        }

        internal MinMaxRange Value { get; }
        internal MinMaxRange Limit { get; }
    }

    /// <summary>Time ranges the deconvolution is restricted to.</summary>
    public class PSetTimeRangeCollection
    {
        internal Dictionary<string, RangeParameter> Ranges { get; } = new Dictionary<string, RangeParameter>();

        public void AddParameter(string key, RangeParameter range) => Ranges[key] = range;
    }

    /// <summary>Component filter: at most MaximumPeakCount components (largest area first) with a height of at least SignalToNoiseThreshold times the noise of the total ion signal.</summary>
    public class PSetChromPeakFilter
    {
        public PeakFilterType PeakFilter { get; set; }
        public double SignalToNoiseThreshold { get; set; }
        public long MaximumPeakCount { get; set; }
        public bool AllowAreaFilters { get; set; }
        public double PeakAreaAbsThreshold { get; set; }
        public bool FilterOnHeight { get; set; }
    }

    /// <summary>Spectrum filter: at most MaximumPeakCount ions per component spectrum.</summary>
    public class PSetMSPeakFilter
    {
        public long MaximumPeakCount { get; set; }
    }

    public class QualCoreAlgoFactory
    {
        /// <summary>The stand-in has no use for the flag.</summary>
        public QualCoreAlgoFactory(bool useAgileIntegrator)
        {
        }

        public PSetChromPeakFilter PSetChromPeakFilterForAgile { get; set; }
        public PSetMSPeakFilter PSetMSPeakFilterForAgile { get; set; }
        public PSetTimeRangeCollection PSetTimeRangeRestriction { get; set; }
        public double[] TimeSegStartPointsForAgile { get; set; }
    }

    /// <summary>
    /// Component perception settings. The stand-in uses the chromatographic range, the m/z
    /// binning and exclusions, smoothing, the ion signal-to-noise threshold, the apex grouping
    /// (RetentionTimeBinSize x WindowSizeFactor / 100 minutes), the model-peak choice, the area and
    /// height filters and the spectrum limits; the other settings are kept but change nothing.
    /// </summary>
    public class ComponentPerceptionParams
    {
        public ComponentPerceptionParams(SeparationTechnique separationTechnique)
        {
            SeparationTechnique = separationTechnique;
        }

        internal SeparationTechnique SeparationTechnique { get; }
        public double WindowSizeFactor { get; set; }
        public double RetentionTimeBinSize { get; set; }
        public double ChromRangeLow { get; set; }
        public double ChromRangeHigh { get; set; }
        public double PeakShapeFilter { get; set; }
        public double EICPeakThreshold { get; set; }
        public double ChromPeakThreshold { get; set; }
        public double ChromSNRThreshold { get; set; }
        public bool ApplySmoothing { get; set; }
        public int SmoothingGaussianWidth { get; set; }
        public double AreaFilterAbsolute { get; set; }
        public double AreaFilterRelative { get; set; }
        public double HeightFilterAbsolute { get; set; }
        public double HeightFilterRelative { get; set; }
        public double EICSNRThreshold { get; set; }
        public bool HighSensitivityMode { get; set; }
        public int MaxSpectrumPeaksPerChromPeak { get; set; }
        public double SpectrumPeakThreshold { get; set; }
        public bool UseAutoScale { get; set; }
        public double[] AutoScaleWSFArray { get; set; }
        public bool UseFeatures { get; set; }
        public bool UseFullComponentRange { get; set; }
        public bool UseL2Norm { get; set; }
        public bool UseIntegerMzValues { get; set; }
        public MzDeltaUnits MzDeltaUnits { get; set; }
        public double LeftMZDelta { get; set; }
        public double RightMZDelta { get; set; }
        public double[] ExcludedMZs { get; set; }
        public DoubleRangeD[] ExcludedMzRanges { get; set; }
        public double[] MzValues { get; set; }
        public bool RemoveOverlap { get; set; }
        public bool UseLargestPeakShape { get; set; }
        public double ModelShapePercentile { get; set; }
        public double PeakShapeDiffMultiplier { get; set; }
        public double PeakShapeDiffThreshold { get; set; }
        public bool RefineComponents { get; set; }
        public double ComponentShapeQualityFilter { get; set; }
        public bool Deskew { get; set; }
        public bool QuietMode { get; set; }
        public TaskScheduler TaskScheduler { get; set; }
    }
}
