/*
 * Declares filters for MassHunter results: acquisition time and mass ranges, charge states,
 * abundance thresholds, a maximum count, neutral loss masses, inclusion rules and a quality score,
 * with a typed Clone and Equals.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Configuration interface for filter result.
  /// </summary>
  public interface IPSetMassHunterResultFilters : IParameterSet
  {
    //* Configuration options
    bool LimitedAcqTimeRange { get; set; }  //acq time range
    /// <summary>
    /// Time and mass limits are RangeCollection values, so several windows can be held, whereas
    /// ChargeStates is a single IRange.
    /// </summary>
    RangeCollection AcqTimeRanges { get; set; }
    bool LimitedMassRange { get; set; }
    RangeCollection MassRange { get; set; }
    MassHunterMassFilterOptions FilterOptions { get; set; }
    double MassTolerance { get; set; }
    bool MassSourceIsDatabase { get; set; }

    bool LimitedChargeStates { get; set; }
    IRange ChargeStates { get; set; }

    PeakFilterType AbundanceFilterType { get; set; }
    double PeakHeightAbsThreshold { get; set; }
    double PeakHeightPctThreshold { get; set; }

    long MaximumCount { get; set; }

    bool FindNeutralLosses { get; set; }
    /// <summary>
    /// Neutral loss masses are plain doubles in an ICoreList, next to the FindNeutralLosses flag.
    /// </summary>
    ICoreList<double> NeutralLossMasses { get; set; }

    InclusionType NoIsotopeCpds { get; set; }
    InclusionType NoMassCpds { get; set; }

    double QualityScore { get; set; }

    new IPSetMassHunterResultFilters Clone();
    bool Equals(IPSetMassHunterResultFilters other);

  } //interface IPSetMassHunterResultFilters

} //namespace Agilent.MassSpectrometry.DataAnalysis
