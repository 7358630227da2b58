using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Configuration parameter for manually set peak ID.
  /// </summary>
  public interface IPSetPeakID : IParameterSet
  {
    /// <summary>
    /// peak ID.
    /// </summary>
    long PeakID { get; set; }

    /// <summary>
    /// clone current parameters.
    /// </summary>
    /// <returns></returns>
    new IPSetPeakID Clone();
    /// <summary>
    /// TRUE if equal.
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    bool Equals(IPSetPeakID other);
  };
}
