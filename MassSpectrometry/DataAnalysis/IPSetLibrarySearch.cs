using System;

// <summary>
// Setting for libraray search.
// </summary>
namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Configuration parameter interface for compound search using acurate
  /// mass database from XML acurate mass build tool.
  /// </summary>
  public interface IPSetLibrarySearch : IPSetLibrarySearchBase
  {
    /// <summary>
    /// Lower threshold for the search range.
    /// </summary>
    double MinMZ { get; set; }

    /// <summary>
    /// Upper bound for the search range.
    /// </summary>
    double MaxMZ { get; set; }

    ///<summary> Minimum match score above which only library spectra are considered for the
    /// similarity search </summary>
    double MinMatchScore { get; set; }
    /// <summary>
    /// Uncertainty of the ratio in percent.
    /// </summary>
    double RatioPercentUncertainty { get; set; }
    /// <summary>
    /// Type of the search over multiple libraries.
    /// </summary>
    MultipleLibrarySearchType MultipleLibSearchType { get; set; }
    /// <summary>
    /// Search parameters for multiple libraries.
    /// </summary>
    IPSetMultipleLibrarySearchParameters PSetMultipleLibrarySearchParameters { get; set; }
    /// <summary>
    /// Indicating that retention time should be taken into consideration to improve the confidence in the identification.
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
    /// Path to a retention time calibration file. Nothing in this contract says what an empty or
    /// null path means, so check the implementation before relying on either.
    /// </summary>
    string RTCalibrationFile { get; set; }

    /// <summary>
    /// RTPenalty and MaxRTPenalty sit beside RTMatchPenalty, and they are separate members. Clone
    /// and Equals on this interface should carry all of them.
    /// </summary>
    RTPenalty RTPenalty { get; set; }
    double MaxRTPenalty { get; set; }
    /// <summary>
    /// The expansion mode decides which of the width members below apply: the asymmetric low and
    /// high pair, a single m/z width, or a ppm width.
    /// </summary>
    SingleMzExpansionMode SingleMzExpansionMode { get; set; }
    double AsymmetricMzWidthLow { get; set; }
    double AsymmetricMzWidthHigh { get; set; }
    double SingleMzWidth { get; set; }
    double SinglePpmWidth { get; set; }

    /// <summary>
    /// This flag, like the other members, is part of the parameter set, so Clone and Equals should
    /// include it.
    /// </summary>
    bool EnablePrefiltering { get; set; }

    // This flag is to turn on or off compatibility with NIST search function
    bool NISTCompatibility { get; set; }

    /// <summary>
    /// Clone this interface.
    /// </summary>
    /// <returns></returns>
    new IPSetLibrarySearch Clone();
    /// <summary>
    /// TRUE if equal.
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    bool Equals(IPSetLibrarySearch other);
  }
}
