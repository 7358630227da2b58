// <summary>
// Setting for libraray search.
// </summary>
namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Configuration parameter interface for compound search using spectral library for LC data.
  /// </summary>
  public interface IPSetLibrarySearchLC : IPSetLibrarySearchBase
  {
    /// <summary>
    /// Search criteria for FindByFormula, same Rt or both.
    /// </summary>
    SearchCriteria SearchCriteria { get; set; }
    /// <summary>
    /// The collision energy tolerance when same Rt is selected as the search criteria.
    /// </summary>
    double CeTolerance { get; set; }
    /// <summary>
    /// Clone this interface.
    /// </summary>
    /// <returns></returns>
    new IPSetLibrarySearchLC Clone();
    /// <summary>
    /// TRUE if equal.
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    bool Equals(IPSetLibrarySearchLC other);

    /// <summary>
    /// Tolerance in ppm. Precursor and product ion search are combined.
    /// </summary>
    double PrecursorIonPpm { get; set; }
    /// <summary>
    /// Tolerance in mz, precursor and product ion serach are combined.
    /// </summary>
    double PrecursorIonMz { get; set; }
    /// <summary>
    /// Tolerance in ppm for product ion search, separate from PrecursorIonPpm.
    /// </summary>
    double ProductIonPpm { get; set; }
    /// <summary>
    /// Tolerance in mz for product ion search, separate from PrecursorIonMz.
    /// </summary>
    double ProductIonMz { get; set; }

    /// <summary>
    /// The search method (FindByFormula | FindByProductIonsMs |FindByReverseScore | FindPrecursorIonsMs | 
    /// FindByReverseScorePrecursor | FindByReverseScoreProduct | FindOnlyIdSpectrum).
    /// Note that this search method includes Forward and Reverse score. As the search method gets more restrictive
    /// the narrow the set of hits will be reported.
    /// </summary>
    SearchMethod SearchMethod { get; set; }
    /// <summary>
    /// HitScore within this range is considered an IdSpectrum since
    /// an exact chemical structure match can not be determined from MS.
    /// </summary>
    double MinForwardMatchScore { get; set; }
    /// <summary>
    /// HitReverseScore within this range is considered to be an IdSpectrum since
    /// an exact chemical structure match can not be determined from MS.
    /// </summary>
    double MinReverseMatchScore { get; set; }
    /// <summary>
    /// If true, exclude Precursor Ion m/z when performing ReverseLibrary search
    /// </summary>
    bool ExcludePrecursorInReverseScore { get; set; }
    /// <summary>
    /// ExcludePrecursorReverseScorePercentage - This field need to replace forward score
	/// threshold and reverse score threshold.\n
	/// When user selected to exclude the precursor in reverse score library search,\n
	/// the user need to input the percentage for the valid peaks.\n
	/// It should be between 0 and 100.
    /// </summary>
    double ExcludePrecursorReverseScorePercentage { get; set; }
  }
}
