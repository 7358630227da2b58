using System;
using System.Drawing;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Configuration interface for the line definition.
  /// </summary>
  public interface IPSetLineDefinitions : IParameterSet
  {
    ///<summary> Empties the list. </summary>
    void ClearList();
    ///<summary> returns the current number of list items </summary>
    long ListCount { get; }
    ///<summary> Disposable objects are appended with <c>IDisposable.Dispose</c> 
    ///being called when they are removed from the list or the list is cleared.
    /// </summary>
    string Append(ILineDefinition value);
    ///<summary> Retrieves a list element by its  order index. 
    ///Throws <c>ArgumentOutOfRangeException</c> if the index is bad.
    ///</summary>
    ///<param name="orderIndex">The zero-based order index. </param>
    ILineDefinition GetLineDefinition(int orderIndex);
    ///<summary> Retrieves the list key by its  order index. 
    ///Throws <c>ArgumentOutOfRangeException</c> if the index is bad.
    ///</summary>
    ///<param name="orderIndex">The zero-based order index. </param>
    string GetKeyForOrderIndex(int orderIndex);
    ///<summary> Removes a list element by its  order index. 
    ///Throws <c>ArgumentOutOfRangeException</c> if the index is bad.
    ///</summary>
    ///<param name="orderIndex">The zero-based order index. </param>
    bool RemoveByIndex(int orderIndex);

    /// <summary> Moves the list item at  the order index to the next-lower order</summary>
    /// <param name="orderIndex">The order index for the item to be moved. </param>
    /// <exception cref="ArgumentOutOfRangeException">Thrown if <c>orderIndex</c>
    ///   is outside the valid range (0 to <c>ListCount</c> -1 )
    /// </exception>
    void MoveUp(int orderIndex);

    /// <summary> Moves the list item at  the order index to the next higher order</summary>
    /// <param name="orderIndex">The order index for the item to be moved. </param>
    /// <exception cref="ArgumentOutOfRangeException">Thrown if <c>orderIndex</c>
    ///   is outside the valid range (0 to <c>ListCount</c> -1 )
    /// </exception>
    void MoveDown(int orderIndex);

    /// <summary>
    /// The grid flag is part of this parameter set, so Equals compares it too.
    /// </summary>
    bool ShowPlotGrid { get; set; }

    /// <summary>
    /// Each of these named line definitions is stored apart from the ordered list. ClearList,
    /// RemoveByIndex and the Move methods act only on the list.
    /// </summary>
    ILineDefinition BestIsotopePatternLineDefinition { get; set; }
    ILineDefinition AlternateIsotopePatternLineDefinition { get; set; }
    ILineDefinition BaselineLineDefinition { get; set; }
    ILineDefinition BackgroundSpectrumLineDefinition { get; set; }
    ILineDefinition ViewSpectrumLineDefinition { get; set; }
    ILineDefinition SelectedPaneBorderLineDefinition { get; set; }
    ILineDefinition TimeSegmentAnnotationLineDefinition { get; set; }
    ILineDefinition PeakHighlightLineDefinition { get; set; }

    //General Options for Line Preferences
    LinePreference ChromatogramLinePreference { get; set; }
    /// <summary>
    /// These are general line preferences per plot kind: MS, deconvoluted MS and UV.
    /// ChromatogramLinePreference above is the same kind of setting for chromatograms.
    /// </summary>
    LinePreference MsLinePreference { get; set; }
    LinePreference DeconvolutedMsLinePreference { get; set; }
    LinePreference UvLinePreference { get; set; }

    /// <summary>
    /// Gets or sets the plotFontStyle.
    /// </summary>
    /// <exception cref="InvalidOperationException">Gets: no value stored.</exception>
    /// <exception cref="ArgumentOutOfRangeException">Sets: invalid value.</exception>
    FontStyle PlotFontStyle { get; set; }
    /// <summary>
    /// Gets or sets the plotFontSize.
    /// </summary>
    /// <exception cref="InvalidOperationException">Gets: no value has been stored yet.</exception>
    /// <exception cref="ArgumentOutOfRangeException">Sets: value is invalid</exception>
    float PlotFontSize { get; set; }

    /// <summary>
    /// Clone current interface.
    /// </summary>
    /// <returns></returns>
    new IPSetLineDefinitions Clone();
    /// <summary>
    /// TRUE if equal.
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    bool Equals(IPSetLineDefinitions other);
  };
}
