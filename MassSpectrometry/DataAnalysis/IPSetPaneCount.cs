using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Specifies pane count for a result file view.
  /// </summary>
  public interface IPSetPaneCount : IParameterSet
  {
    /// <summary>
    /// Gets or sets the chromatogram result plot count.
    /// </summary>
    long ChromResultsPlots { get; set; }
    /// <summary>
    /// Gets or sets the spectrum result plot count.
    /// </summary>
    long SpecResultsPlots { get; set; }
    /// <summary>
    /// Gets or sets the spectrum preview plot count.
    /// </summary>
    long SpecPreviewPlots { get; set; }
    /// <summary>
    /// Gets or sets the ms mass spectrum result plot count.
    /// </summary>
    long DeconvolutedMsResultPlots { get; set; }
    /// <summary>
    /// Gets or sets the UV chromatogram preview plot count.
    /// </summary>
    long UVResultPlots { get; set; }

    /// <summary>
    /// Creates a clone of the current parameter set.
    /// </summary>
    /// <returns></returns>
    new IPSetPaneCount Clone();

    /// <summary>
    /// Returns whether this PSetPaneCount has the same parameter values as the other PSetPaneCount
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    bool Equals(IPSetPaneCount other);
  }
}
