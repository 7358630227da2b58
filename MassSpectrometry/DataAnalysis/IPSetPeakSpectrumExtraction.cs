using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Configuration parameter interface for peak related spectrum extraction.
  /// </summary>
  public interface IPSetPeakSpectrumExtraction : IParameterSet
  {
    /// <summary>
    /// TRUE if tof options avaliable.
    /// </summary>
    bool TofOptionsApplicable { get; set; }
    /// <summary>
    /// TRUE if checked apex scan in Details view automatically selected the Apex Scan checkbox within the mass spectrum plot.
    /// </summary>
    bool UseApexScan { get; set; }
    /// <summary>
    /// Peak height threshold values, percentage (0-100) of peak height in Chromtogram 
    /// for defining the cut-off (minimum) for time range - used for Peak spectrum extraction.
    /// </summary>
    double PeakHeightThreshold { get; set; } //percentage (0-100) of peak height
    /// <summary>
    /// TRUE if using Tof saturation filtering in tof tri-plot configuration page.
    /// </summary>
    bool UseTofSaturationFilter { get; set; }
    /// <summary>
    /// TRUE if using an intensity range when checking mass spectrum for TOF
    /// saturation.
    /// </summary>
    bool UseTofSaturationMzRange { get; set; }
    /// <summary>
    /// Defines overload thresholds - intensity theshold where the TOF becomes saturated.
    /// </summary>
    double TofSaturationThreshold { get; set; }
    /// <summary>
    /// Defines overload mass range - the mass range that defines the TOF saturation check.
    /// </summary>
    RangeCollection TofSaturationMzRanges { get; set; }
    /// <summary>
    /// Specify background of ms spectrum extraction.
    /// </summary>
    BackgroundSourceType MsBackgroundSource { get; set; }
    /// <summary>
    /// Specify background of mssms spectrum extraction.
    /// </summary>
    BackgroundSourceType MsMsBackgroundSource { get; set; }
    /// <summary>
    /// Specify background of uv spectrum extraction.
    /// </summary>
    BackgroundSourceType UVBackgroundSource { get; set; }
    /// <summary>
    /// Range of m/z for the mas spectrum.
    /// </summary>
    IRange DesignatedMinMaxTimeRange { get; set; }
    /// <summary>
    /// TRUE if no background supstraction for mass spectrum extraction.
    /// </summary>
    bool EvaluateNoBackground { get; set; }
    /// <summary>
    /// TRUE if setting empty spectrum for speciCompounds.
    /// </summary>
    bool NeverReturnEmptySpectrum { get; set; } //for empty spectrumExtraction got speciCompounds
    /// <summary>
    /// Surveyed or desigated m/z range for TOF saturation test.
    /// </summary>
    MzOperatingRange TofSaturationMzRangeOption { get; set; }

    /// <summary>
    /// TofSaturationThreshold and the m/z range members matter only when UseTofSaturationFilter is
    /// true. The ranges apply further only when UseTofSaturationMzRange is true, and
    /// TofSaturationMzRangeOption picks whether the surveyed or the designated range is used.
    /// PeakHeightThreshold is a percentage from 0 to 100 of the chromatogram peak height. For
    /// example, 50 keeps the time span where the signal is at least half the apex height.
    /// </summary>
    new IPSetPeakSpectrumExtraction Clone();
    /// <summary>
    /// This Equals takes the typed interface, so it is an overload beside object.Equals.
    /// </summary>
    bool Equals(IPSetPeakSpectrumExtraction other);
  } //interface IPSetPeakSpectrumExtraction

} //namespace Agilent.MassSpectrometry.DataAnalysis
