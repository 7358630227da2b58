using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Configuration parameter interface for report of plot window.
  /// </summary>
  public interface IPSetPlotWindowReportOptions : IParameterSet
  {
    /// <summary>
    /// Include report header.
    /// </summary>
    bool IncludeHeader { get; set; }
    /// <summary>
    /// Include report footer.
    /// </summary>
    bool IncludeFooter { get; set; }
    /// <summary>
    /// Landscape | Portrait.
    /// </summary>
    ReportOrientationType ReportOrientation { get; set; }

    /// <summary>
    /// Clone current parameter set.
    /// </summary>
    /// <returns></returns>
    new IPSetPlotWindowReportOptions Clone();
    /// <summary>
    /// TRUE if two parameters are equal.
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    bool Equals(IPSetPlotWindowReportOptions other);
  }
}
