using System;
using System.Drawing;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// IPlotSymbol is just a feature graph indicator possible overlay on a plot - not required by the interface to be supported by the control.
    /// Examples are the Peak Label line in Mass Spec spectra, which goes from the window's title to the baseline point just past the highest peak in the MS 
    /// spectra.
    /// </summary>
    public interface IPlotSymbol : ICloneable
    {
        /// <summary>
        /// Drawing color of this symbol.
        /// </summary>
        Color Color { get; set; }

        /// <summary>
        /// Which shape is drawn at the coordinates.
        /// </summary>
        AnnotationSymbol Symbol { get; set; }

        /// <summary>
        /// The name is spelled as it stands; it decides whether the shape is filled.
        /// </summary>
        bool SymbolFillled { get; set; }

        /// <summary>
        /// Whether the shape is centered on the coordinates.
        /// </summary>
        bool SymbolCentered { get; set; }

        /// <summary>
        /// X Coordinate of symbol
        /// </summary>
        double XCoordinate { get; set; }

        /// <summary>
        /// Y coordinate of symbol
        /// </summary>
        double YCoordinate { get; set; }

        /// <summary>
        /// Width of the bounding rectangle containing the symbol - only Rectangle, and perhaps other symbol types use this.
        /// </summary>
        /// <remarks>
        /// Actually it is not exactly clear to me anymore wether this is the total width of the bounding rect, or if it can specify only a portion of the 
        /// line - like half.
        /// </remarks>
        double Width { get; set; }

        /// <summary>
        /// Height of the bounding rectangle containing the symbol - only Rectangle, and perhaps other symbol types use this.
        /// </summary>
        /// <remarks>
        /// Actually it is not exactly clear to me anymore wether this is the total width of the bounding rect, or if it can specify only a portion of the 
        /// line - like half.
        /// </remarks>
        double Height { get; set; }

        /// <summary>
        /// A user visible label which might represent this space.
        /// </summary>
        /// <remarks>
        /// With peak ID Bar, this displays the number on the left.
        /// </remarks>
        string Label { get; set; }

        /// <summary>
        /// Might be intended for more uses across the board, but for now, is used by peakidentity bar
        /// and chartview's ternary plot implementation.
        /// </summary>
        bool KeepVisibleY { get; set; }

        /// <summary>
        /// Hides ICloneable.Clone so the copy comes back as an IPlotSymbol.
        /// </summary>
        new IPlotSymbol Clone();
    }
}
