using Agilent.MassSpectrometry.DataAnalysis;
namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Configuration parameter interface for specify plot title.
  /// </summary>
  public interface IPSetPlotTitleDef : IParameterSet
  {
    ///<summary>
    /// Gets or sets the list of title elements.
    ///</summary>
    ICoreList<ITitleElement> TitleElementList { get; set; }
    /// <summary>
    /// TRUE if title is expanded.
    /// </summary>
    bool ExpandedTitle { get; set; }

    /// <summary>
    /// Clone current parameters.
    /// </summary>
    /// <returns></returns>
    new IPSetPlotTitleDef Clone();
    /// <summary>
    /// TRUE if equal.
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    bool Equals(IPSetPlotTitleDef other);

  }
}
