using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Specifies peak filtering parameters.
  /// </summary> 
  public interface IPSetPModChromPeakFilter : IParameterSet
  {
    /// <summary>
    /// Specifies option for calculating the width of peaks. 
    /// Fixed | Relative
    /// </summary>
    PeakWidthOption PModPeakWidthOption { get; set; }
    /// <summary>
    /// TRUE if filtering based on peak height.
    /// </summary>
    bool AllowHeight { get; set; }
    /// <summary>
    /// TRUE if filtering based on peak intensity. Obsolate in Banyan.
    /// </summary>
    bool AllowAbsoluteIntensity { get; set; }
    /// <summary>
    /// Threshold value of peak height for filtering.
    /// </summary>
    double PeakIntensityAbsThreshold { get; set; }
    /// <summary>
    /// TRUE if filtering based on largest peak.
    /// </summary>
    bool AllowPctIntensity { get; set; }
    /// <summary>
    /// Threshold value of peak intensity(percent of largest peak) for filtering. obsolate in Banyan.
    /// </summary>
    double PeakIntensityPctThreshold { get; set; }
    /// <summary>
    /// TRUE if filtering based on percent of max intensity (in LC mode)
    /// </summary>
    bool AllowPeakCount { get; set; }
    /// <summary>
    /// Maximum peak/scan to be peak picked and labled.
    /// </summary>
    long MaximumPeakCount { get; set; }
    /// <summary>
    /// Any peak is positively identified as peak is no peak exists the area is calculated.
    /// </summary>
    double PeakSignificance { get; set; }
    /// <summary>
    /// Significance multiplier (sigma/span) of the statistical uncertainty of the baseline.
    /// </summary>
    double UncertaintyMultiplier { get; set; }

    /// <summary>
    /// Clones current interface.
    /// </summary>
    /// <returns></returns>
    new IPSetPModChromPeakFilter Clone();
    /// <summary>
    /// TRUE if equal.
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    bool Equals(IPSetPModChromPeakFilter other);
  }
}
