/*
 * Declares the MassHunter data processing settings as one parameter set, grouped by comments into
 * general limits and species lists, chromatogram options, spectrum options and MS/MS options. It
 * holds only properties plus a typed Clone and Equals, so it imposes no call order. The typed
 * Equals is an overload, separate from object.Equals(object).
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Configuration interface for MassHunter data processing.
  /// </summary>
  public interface IPSetMassHunterProcessing : IParameterSet
  {
    //* Configuration options
    bool LimitedAcqTimeRange { get; set; }
    /// <summary>
    /// This sits next to LimitedAcqTimeRange and is a single IRange, while the result filter set
    /// keeps several acquisition time ranges in a RangeCollection.
    /// </summary>
    IRange AcqTimeRange { get; set; } //acq time range
    bool LimitedMzRange { get; set; }
    IRange MzRange { get; set; }
    PeakFilterType PeakFilterType { get; set; }
    double SnrThreshold { get; set; }
    double PeakHeightAbsThreshold { get; set; }

    bool PeptidicIsotopeDistribution { get; set; }

    bool PositiveSaltDominated { get; set; }
    /// <summary>
    /// Species definitions are kept as three separate lists by polarity; the neutral list is
    /// declared further down, beside TargetDataType.
    /// </summary>
    ICoreList<ISpeciesDefinition> PositiveSpeciesDefinitions { get; set; }
    ICoreList<ISpeciesDefinition> NegativeSpeciesDefinitions { get; set; }
    long MaxPeaksPerSpectrum { get; set; }

    bool ExtractRawSpectra { get; set; }
    bool PreferProfileRawSpectra { get; set; }
    BackgroundSourceType RawSpectrumBackground { get; set; }
    bool AssumeUnidentifiedIonsAreRadicals { get; set; }

    MassHunterTargetDataType TargetDataType { get; set; }
    ICoreList<ISpeciesDefinition> NeutralSpeciesDefinitions { get; set; }
    bool ExtractEIC { get; set; }
    bool ExtractECC { get; set; }
    bool ExtractMFESpectrum { get; set; }
    bool ClipRawSpectrum { get; set; }

    // For Chrom
    SingleMzExpansionMode SingleMzExpansionMode { get; set; }
    double SingleMzWidth { get; set; }
    double AsymWidthLow { get; set; }
    double AsymWidthHigh { get; set; }

    bool UseChromRTPeakWidth { get; set; }
    double ChromRTPeaKWidth { get; set; }

    bool SmoothChromatogram { get; set; }
    double ChromSmoothingPeakWidthMultiplier { get; set; }

    bool RemoveBaselne { get; set; }
    double BaselineLength { get; set; }
    bool RemoveSpikes { get; set; }
    double MaxSpikeWidth { get; set; }

    // For Spec
    bool SmoothSpectrumPeaks { get; set; }
    double SpecSmoothingPeakWidthMultiplier { get; set; } //ms spectrum

    bool RemoveWidePeaks { get; set; }
    double MinPeaKWidth { get; set; }

    bool DisplayLargest { get; set; }
    long NumberOfCompounds { get; set; }

    // For MSMS
    bool ExrtactMSMSSpectrum { get; set; }
    bool AverageMSMSspecforCE { get; set; }
    SingleMzExpansionMode MSMSSingleMzExpansionMode { get; set; }
    /// <summary>
    /// A ppm tolerance and an m/z tolerance are both stored, alongside a ToleranceUnit of type
    /// ToleranceWindowMzPpm.
    /// </summary>
    double TolerancePpm { get; set; }
    double ToleranceMz { get; set; }
    ToleranceWindowMzPpm ToleranceUnit { get; set; }

    bool MSMSDeisotopeSpectrum { get; set; }

    bool RestrictEicRange { get; set; }
    double EicRangeWidthMultiplier { get; set; }
    double EicRangeMinimumSpan { get; set; }

    /// <summary>
    /// Clone returns this interface's own type, so the copy exposes every processing member without
    /// a cast.
    /// </summary>
    new IPSetMassHunterProcessing Clone();
    bool Equals(IPSetMassHunterProcessing other);

  } //interface IPSetMassHunterProcessing

} //namespace Agilent.MassSpectrometry.DataAnalysis
