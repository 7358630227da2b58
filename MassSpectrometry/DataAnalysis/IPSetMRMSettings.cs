namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Interface specifies MRM parameter.
  /// </summary>
  public interface IPSetMRMSettings : IParameterSet
  {
    /// <summary>
    /// Gets or sets the extractMRMChromatogram.
    /// </summary>
    bool ExtractMRMChromatogram { get; set; }
    /// <summary>
    /// Gets or sets the extractMRMSpectrum.
    /// </summary>
    bool ExtractMRMSpectrum { get; set; }
    /// <summary>
    /// Gets or sets the GroupTransitionsByCompoundName.
    /// </summary>
    bool GroupTransitionsByCompoundName { get; set; }
    /// <summary>
    /// Gets or sets the UsePeakAreaForAbundantPeak.
    /// </summary>
    bool UsePeakAreaForAbundantPeak { get; set; }

    /// <summary>
    /// Clones current interface.
    /// </summary>
    /// <returns></returns>
    new IPSetMRMSettings Clone();
    /// <summary>
    /// TRUE if equal.
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    bool Equals(IPSetMRMSettings other);
  };
}
