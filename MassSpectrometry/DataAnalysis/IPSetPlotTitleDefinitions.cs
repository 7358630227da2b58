using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Configuration interface for plot title.
  /// </summary>
  public interface IPSetPlotTitleDefinitions : IParameterSet
  {
    /// <summary>
    /// TRUE if plot title is visible
    /// </summary>
    bool EnablePlotTitles { get; set; }
  
    /// <summary>
    /// Gets or sets the plottitles for the MS chrom plot
    /// </summary>
    IPSetPlotTitleDef PSetMSChromPlotTitleDef { get; set; }
    /// <summary>
    /// Gets or sets the plot titles for the MS spectrum plot
    /// </summary>
    IPSetPlotTitleDef PSetMSSpectrumPlotTitleDef { get; set; }
    /// <summary>
    /// Gets or sets the plot titles for the other plots
    /// </summary>
    IPSetPlotTitleDef PSetOtherChromPlotTitleDef { get; set; }

    /// <summary>
    /// Clone current parameters.
    /// </summary>
    /// <returns></returns>
    new IPSetPlotTitleDefinitions Clone();
    /// <summary>
    /// TRUE if equal.
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    bool Equals(IPSetPlotTitleDefinitions other);
  }
}
