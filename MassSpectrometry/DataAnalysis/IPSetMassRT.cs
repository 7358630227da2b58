using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Specifies parameter for a target compound.
  /// </summary>
  public interface IPSetMassRT : IParameterSet
  {
    /// <summary>
    /// The mass value for a compound to be searched.
    /// </summary>
    double Mass { get; set; }
    /// <summary>
    /// The retention time for a compound to be searched.
    /// </summary>
    double RT { get; set; }

    /// <summary>
    /// Clones current interface.
    /// </summary>
    /// <returns></returns>
    new IPSetMassRT Clone();
    /// <summary>
    /// TRUE if equals.
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    bool Equals(IPSetMassRT other);
  }
}
