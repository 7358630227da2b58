namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Graphics display contract: the top plot, zoom and autoscale, mouse mode, and events raised
    /// to the host.
    /// </summary>
    public interface IUIGraphicsDisplay
    {
        // ********************************************************************************
        // TopPlot
        // ********************************************************************************
        /// <summary>
        /// Set or Get top visible item in display
        /// </summary>
        int TopPlot { get; set; }

        /// <summary>
        /// Controls whether a box zoom also autoscales.
        /// </summary>
        bool BoxZoomAutoScaleMode { get; set; }
        /// <summary>
        /// Identifiers of the plots currently visible.
        /// </summary>
        int[] VisiblePlots { get; }

        // ********************************************************************************
        // RetrieveZoomRanges
        // ********************************************************************************
        /// <summary>
        /// Retrieves XY zoom ranges for each visible plot
        /// </summary>
        /// <returns>XY zoom ranges for each visible plot as a SetXYZoomRangeParam[]</returns>
        SetXYZoomRangeParam[] RetrieveZoomRanges();

        // ********************************************************************************
        // RetrieveSelectedRanges
        // ********************************************************************************
        /// <summary>
        /// Retrieves selected ranges returned as a RangeCollection
        /// </summary>
        /// <returns>selected ranges returned as a RangeCollection</returns>
        RangeCollection RetrieveSelectedRanges(int ItemId);

        /// <summary>
        /// Moves TopPlot to the next or previous visible plot.
        /// </summary>
        void TopPlotNext();
        void TopPlotPrevious();
        /// <summary>
        /// Undoes one zoom step, not the whole zoom history.
        /// </summary>
        void UnzoomStep();
        void ChangeMouseMode(MouseTool mouseMode);
        void DisableOverlaidMode();
        void AdjustDisplayedRanges(IAdjustedExctrationRanges adjustedExtraction);
        void Autoscale(PlotAutoscaleMode autoscaleMode);

        /// <summary>
        /// enter starts threshold adjustment for the given item, and false ends it.
        /// </summary>
        void AdjustPeakThreshold(bool enter, int ItemId);

        /// <summary>
        /// Events the host handles for extraction, mode changes, manual integration and threshold
        /// adjustment.
        /// </summary>
        event UIGraphicsExtractDefaultEventHandler ExtractDefaultEvent;
        event UIGraphicsMouseModeEventHandler ChangeMouseModeEvent;
        event UIGraphicsOverlaidModeEventHandler ChangeOverlaidModeEvent;
        event UIGraphicsManualIntegrationEventHandler ManualIntegrationEvent;
        event UIGraphicsAdjustPeakThresholdEventHandler AdjustPeakThresholdEvent;
    }
}
