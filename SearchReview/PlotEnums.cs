/*
 * Enumerations shared by the plot controls: input events, axis and region picks, peak drawing
 * parts, interaction modes and tool kinds.
 */
namespace SearchReview
{
    internal enum UserAction
    {
        MouseUp,
        MouseDown,
        MouseClick,
        MouseDoubleClick,
        MouseMove,
        KeyDown,
        KeyUp,
        DoubleClickTimeout
    }

    public enum AxisSelection
    {
        None, 
        X,
        Y, 
        Both
    }

    public enum PlotSection
    {
        None, 
        Chart, 
        XAxis, 
        YAxis, 
        Origin, 
        Title
    };

    public enum PeakGraphObjectType
    {
        Shape, 
        VerticalLine,
        Label,
        Highlight,
        Baseline
    }

    public enum ActionType
    {
        None, 
        Zoom, 
        Selection,
        ManualIntegration,
        PeakSpectrum,
        BackGroundSpectrum
    }

    /// <summary>
    /// Finer than ActionType: zoom splits into in and out, and peak and background spectrum each
    /// gain an average variant.
    /// </summary>
    public enum ChromToolType
    {
        None,
        Selection,
        ZoomIn,
        ZoomOut,
        SplitPeak,
        ManualIntegration,
        PeakSpectrum,
        PeakAverage,
        BackgroundSpectrum,
        BackgroundAverage
    }
}
