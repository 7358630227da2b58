namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// The interface specifies the parameters for manually integrate compound.
  /// </summary>
  public interface IPSetManualIntegration : IParameterSet
  {
    /// <summary>
    /// allow manual adjustment of baseline.
    /// </summary>
    bool TestForBadBaselines { get; set; }
    /// <summary>
    /// x for start baseline.
    /// </summary>
    double Baseline1X { get; set; }
    /// <summary>
    /// y for start baseline.
    /// </summary>
    double Baseline1Y { get; set; }
    /// <summary>
    /// x for end baseline.
    /// </summary>
    double Baseline2X { get; set; }
    /// <summary>
    /// y for end baseline.
    /// </summary>
    double Baseline2Y { get; set; }
  }
}
