using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Specifies paramete peak filtering.
  /// </summary>
  public interface IPSetPeakFilter : IParameterSet
  {
    /// <summary>
    /// Specifies filter type including none | Snr | Height | Area |
    /// </summary>
    PeakFilterType PeakFilter { get; set; }
    /// <summary>
    /// Maximum peak/scan number to be integrated and labled.
    /// </summary>
    long MaximumPeakCount { get; set; }
    /// <summary>
    /// Max peak intensity below which we are confident that sum peak has
    /// eluded peak identification. If Max intensity above DisplayThreshold, Height is only restriction.
    ///  If Max intensity below DisplayThreshold, Area is also restriction.
    /// </summary>
    double DisplayThreshold { get; set; }
    /// <summary>
    /// Signal to noise threshold value.
    /// </summary>
    double SignalToNoiseThreshold { get; set; }
    /// <summary>
    /// Peak height threshold value.
    /// </summary>
    double PeakHeightAbsThreshold { get; set; }
    /// <summary>
    /// Peak height percent threshold value.
    /// </summary>
    double PeakHeightPctThreshold { get; set; }
    /// <summary>
    /// Peak area threshold value.
    /// </summary>
    double PeakAreaAbsThreshold { get; set; }
    /// <summary>
    /// Peak area percent reshold value.
    /// </summary>
    double PeakAreaPctThreshold { get; set; }
    /// <summary>
    /// InterimSumObjectCount specifies the minimum number of contributing scans/peaks
    /// that need to have passed 'NonSum' filtering, for the Sum object to be 
    /// picked in the time segment. If this is &lt;=0, no minimum 'isInterim' peaks constraint
    /// is placed on the Sum picking.
    /// </summary>
    long InterimSumObjectCount { get; set; }
    /// <summary>
    /// TRUE if filtering on height.
    /// </summary>
    bool FilterOnHeight { get; set; }
    /// <summary>
    /// TRUE if enabling specified filter type.
    /// </summary>
    /// <param name="filterType"></param>
    /// <returns></returns>
    bool FilterTypeIsEnabled(PeakFilterType filterType);
    /// <summary>
    /// TRUE if allowing height filtering.
    /// </summary>
    bool AllowHeightFilters { get; set; }
    /// <summary>
    /// TRUE if allowing area filtering.
    /// </summary>
    bool AllowAreaFilters { get; set; }
    /// <summary>
    /// TRUE if peak is used for fragment formula annotation.
    /// </summary>
    bool UsedForFragmentFormulaAnnotation { get; set; }
    /// <summary>
    /// TRUE if performing fragment annotation.
    /// </summary>
    bool PerformFragmentAnnotation { get; set; }
    /// <summary>
    /// TRUE if performing chemical formula annotation for non fragment.
    /// </summary>
    bool PerformFormulaAnnotationForNonFragments { get; set; }

    /// <summary>
    /// Clone current interface.
    /// </summary>
    /// <returns></returns>
    new IPSetPeakFilter Clone();
    /// <summary>
    /// TRUE if equal.
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    bool Equals(IPSetPeakFilter other);
  }
}
