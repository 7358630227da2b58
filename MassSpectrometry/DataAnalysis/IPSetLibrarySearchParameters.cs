using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Configuration parameter interface for library search parameter.
  /// </summary>
  public interface IPSetLibrarySearchParameters : IParameterSet
  {    
    /// <summary>
    /// These members repeat the retention time and m/z members of IPSetLibrarySearch. Each library
    /// entry in IPSetMultipleLibrarySearchParameters can therefore hold its own values.
    /// </summary>
    bool UseRTMatch { get; set; }

    /// <summary>
    /// GaussianPeakWindow | DoubleGaussianPeakWindow | PenaltyPeakWindow.
    /// </summary>
    RTMatchPenalty RTMatchPenalty { get; set; }
    /// <summary>
    /// For gaussian penalty function, this value specified its standard deviation as percentage of acquisition time..
    /// </summary>
    double StandardDeviation { get; set; } //% of acq time
    /// <summary>
    /// This value specified the range of acquisition time within which penaltity function value equals 0.
    /// This value is percentage of acquisition time.
    /// </summary>
    double RTRangeNoPenalty { get; set; } //% of acq time
    /// <summary>
    /// Time range beyond which penaltity function value equals 1.
    /// This value is percentage of acquisition time.
    /// </summary>
    double RTRange { get; set; } //% of acq time

    /// <summary>
    /// This is the per-library copy of the calibration file path. It is stored apart from the path
    /// on IPSetLibrarySearch.
    /// </summary>
    string RTCalibrationFile { get; set; }

    /// <summary>
    /// RTPenalty and MaxRTPenalty are stored next to RTMatchPenalty. Keep all three when cloning.
    /// </summary>
    RTPenalty RTPenalty { get; set; }
    double MaxRTPenalty { get; set; }
    /// <summary>
    /// The expansion mode selects which of the width members that follow apply.
    /// </summary>
    SingleMzExpansionMode SingleMzExpansionMode { get; set; }
    double AsymmetricMzWidthLow { get; set; }
    double AsymmetricMzWidthHigh { get; set; }
    double SingleMzWidth { get; set; }
    double SinglePpmWidth { get; set; }

    /// <summary>
    /// The prefilter flag is held per library entry.
    /// </summary>
    bool EnablePrefiltering { get; set; }

    // This flag is to turn on or off compatibility with NIST search function
    bool NISTCompatibility { get; set; }

    /// <summary>
    /// SearchMethod and the forward and reverse minimum scores match the members of the same name
    /// on IPSetLibrarySearchLC.
    /// </summary>
    SearchMethod SearchMethod { get; set; }
    double MinForwardMatchScore { get; set; }
    double MinReverseMatchScore { get; set; }
    /// <summary>
    /// Unlike IPSetLibrarySearchLC, this interface has no percentage member to go with this flag.
    /// </summary>
    bool ExcludePrecursorInReverseScore { get; set; }

    /// <summary>
    /// Clones this interface.
    /// </summary>
    /// <returns></returns>
    new IPSetLibrarySearchParameters Clone();
    /// <summary>
    /// TRUE if equals.
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    bool Equals(IPSetLibrarySearchParameters other);

  }

} //end namespace
