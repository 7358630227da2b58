namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Configuration parameter interface for the manual spectrum extraction.
  /// </summary>
  public interface IPSetManualSpectrumExtraction : IParameterSet
  {
    /// <summary>
    /// Specify the background for ms.
    /// </summary>
    BackgroundSourceType MsBackgroundSource { get; set; }
    /// <summary>
    /// Clone the configuration parameter.
    /// </summary>
    /// <returns></returns>
    new IPSetManualSpectrumExtraction Clone();
    /// <summary>
    /// TRUE if equal.
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    bool Equals(IPSetManualSpectrumExtraction other);
  };
}
