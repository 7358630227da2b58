using System.Drawing;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Interface specifies annotation parameters for MS selected ion.
  /// </summary>
  public interface IPSetMSAnnotation : IParameterSet
  {
      /// <summary>
      /// line type.
      /// </summary>
      LinePreference LinePreferenceType { get; set; }
      /// <summary>
      /// selected ion symbol color.
      /// </summary>
      Color MsSelectedIonSymbolColor { get; set; }
      /// <summary>
      /// TRUE if selected ion is filled.
      /// </summary>
      bool MsSelectedIonSymbolFill { get; set; }
      /// <summary>
      /// Selected ion annotation symbol color in Msms.
      /// </summary>
      Color MsMsSelectedIonSymbolColor { get; set; }
      /// <summary>
      /// TRUE if selected annotation symbol is filled.
      /// </summary>
      bool MsMsSelectedIonSymbolFill { get; set; }
      /// <summary>
      /// TRUE if showed compound chemical structure.
      /// </summary>
      bool ShowStructure { get; set; }
      /// <summary>
      /// TRUE if using plot color for structure color.
      /// </summary>
      bool UsePlotColorForStrcture { get; set; }
      /// <summary>
      /// Structure color.
      /// </summary>
      Color StructureColor { get; set; }

    /// <summary>
    /// Clones this interface
    /// </summary>
    /// <returns></returns>
    new IPSetMSAnnotation Clone();
    /// <summary>
    /// TRUE if equals.
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    bool Equals(IPSetMSAnnotation other);
  };
}
