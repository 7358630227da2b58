namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Base class for any library search interface.
  /// </summary>
  public interface IPSetLibrarySearchBase : IParameterSet
  {
    /// <summary>
    /// if TRUE, limits total number of search results to MaxHitCount.
    /// </summary>
    bool UseMaxHitCount { get; set; }
    /// <summary>
    /// Maximum number of search results allowed.
    /// </summary>
    long MaxHitCount { get; set; }
    /// <summary>
    /// The path that leads to the library file.
    /// </summary>
    string SpectralLibraryPath { get; set; } 
  }
}
