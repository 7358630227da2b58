using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Configuration interface for plot/report options - according to plot window type, use show active 
  /// either to show plot or report
  /// </summary>
  public interface IPSetPlotReportSettings : IParameterSet
  {
    /// <summary>
    /// Spectrum or Chromatogram to include in report - according to plot window type, use show active either to show plot or report
    /// </summary>
    ContentToInclude ResultsToInclude { get; set; }
    /// <summary>
    /// Spectrum overlay.
    /// </summary>
    bool ShowOverlayedSignals { get; set; }

    /// <summary>
    /// TRUE if using a blocking call.
    /// </summary>
    bool UseBlockingCall { get; set; }
    /// <summary>
    /// Lists all selected contents.
    /// </summary>
    ReportContents SelectedContents { get; set; }
    /// <summary>
    /// Lists all selected destination.
    /// </summary>
    ReportDestination SelectedDestination { get; set; }
    /// <summary>
    /// Destination path.
    /// </summary>
    string DestinationPath { get; set; }
    /// <summary>
    /// True if showing one plot per page.
    /// </summary>
    bool ShowOnePlotPerPage { get; set; }
    /// <summary>
    /// Visible data items.
    /// </summary>
    int[] VisibleDataItems { get; set; }

    /// <summary>
    /// Clone current parameters.
    /// </summary>
    /// <returns></returns>
    new IPSetPlotReportSettings Clone();
    /// <summary>
    /// TRUE if two parameters are equal.
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    bool Equals(IPSetPlotReportSettings other);
  };
}
