using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Configuration parameter interface for peak label.
  /// </summary>
  public interface IPSetMSMSPeakLabel : IParameterSet
  {
    /// <summary>
    /// Peak lable type for primary MS/MS peak.
    /// </summary>
    ResultAttribute MSMSPrimaryPeakLabel { get; set; }
    /// <summary>
    /// Peak lable type for secondary MS/MS peak.
    /// </summary>
    ResultAttribute MSMSSecondaryPeakLabel { get; set; }
    /// <summary>
    /// Type of ion to show for MS/MS spectrum. A/B ions for N-terminal-ladder; X/Y ions for C-terminal-ladder; 
    /// Z ion is not enabled.
    /// </summary>
    bool byionB { get; set; }
    /// <summary>
    /// Type of ion to show for MS/MS spectrum. A/B ions for N-terminal-ladder; X/Y ions for C-terminal-ladder; 
    /// Z ion is not enabled.
    /// </summary>
    bool byionY { get; set; }
    /// <summary>
    /// Type of ion to show for MS/MS spectrum.
    /// </summary>
    bool byionBH2O { get; set; }
    /// <summary>
    /// Type of ion to show for MS/MS spectrum.
    /// </summary>
    bool byionYH2O { get; set; }
    /// <summary>
    /// Type of ion to show for MS/MS spectrum.
    /// </summary>
    bool byionBNH3 { get; set; }
    /// <summary>
    /// Type of ion to show for MS/MS spectrum.
    /// </summary>
    bool byionYNH3 { get; set; }
    /// <summary>
    /// Type of doubly charged ion to show in the MS/MS spectrum.
    /// </summary>
    bool byionB2 { get; set; }
    /// <summary>
    /// Type of triply charged ion to show in the MS/MS spectrum.
    /// </summary>
    bool byionB3 { get; set; }
    /// <summary>
    /// Type of doubly charged ion to show for MS/MS spectrum.
    /// </summary>
    bool byionY2 { get; set; }
    /// <summary>
    /// Type of triply charged ion to show for MS/MS spectrum.
    /// </summary>
    bool byionY3 { get; set; }
    /// <summary>
    /// Type of immonium ion to show for MS/MS spectrum.
    /// </summary>
    bool byionImmoniumIon { get; set; }
    /// <summary>
    /// Show the N-terminal ladder in the MS/MS spectrum.
    /// </summary>
    bool byionShowNTermLadder { get; set; }
    /// <summary>
    /// Show the C-terminal ladder in the MS/MS spectrum.
    /// </summary>
    bool byionShowCTermLadder { get; set; }

    /// <summary>
    /// Clone current interface.
    /// </summary>
    /// <returns></returns>
    new IPSetMSMSPeakLabel Clone();
    /// <summary>
    /// TRUE if equal.
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    bool Equals(IPSetMSMSPeakLabel other);
  };
};
