using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Specifies library to use for library search.
  /// </summary>
  public interface IPSetLibrarySelection : IParameterSet
  {
      /// <summary>
      /// The path that leads to the library file.
      /// </summary>
      string SpectralLibraryPath { get; set; }
    /// <summary>
    /// Flag stored next to the library path. It takes part in Clone and Equals.
    /// </summary>
    bool ApplyToSearchDb { get; set; }

    /// <summary>
    /// Clone current interface.
    /// </summary>
    /// <returns></returns>
    new IPSetLibrarySelection Clone();
    /// <summary>
    /// TRUE if equal.
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    bool Equals(IPSetLibrarySelection other);
  }
}
