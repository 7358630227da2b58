namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Specifies parameter for MS/MS peak integration.
  /// </summary>
  public interface IPSetMsMsIntegrator : IParameterSet
  {
    /// <summary>
    /// Clones current interface.
    /// </summary>
    /// <returns></returns>
    new IPSetMsMsIntegrator Clone();
    /// <summary>
    /// TRUE if equal.
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    bool Equals(IPSetMsMsIntegrator other);
  }
}
