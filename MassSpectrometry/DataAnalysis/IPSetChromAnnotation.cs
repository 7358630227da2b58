using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Parameters used for annotating chromatogram peaks.
    /// </summary>
    public interface IPSetChromAnnotation : IParameterSet, IParameter, ICollectionElement, ICloneable
    {
        #region Public Interface

        /// <summary>
        /// Indicates if peaks should be filled with color.
        /// </summary>
        bool FillPeaks
        {
            // Whether peak areas are filled.
            get;
            set;
        }//end of property FillPeaks

        /// <summary>
        /// Fill style used when FillPeaks is on.
        /// </summary>
        PeakFillStyle PeakFillStyle
        {
            get;
            set;
        }//end of property PeakFillStyle

        /// <summary>
        /// Indicates if peaks should have their baseline drawn.
        /// </summary>
        bool DrawBaseline
        {
            get;
            set;
        }//end of property DrawBaseline

        /// <summary>
        /// Indicates if peaks should have their start and end times displayed.
        /// </summary>
        bool IdentifyPeakStartEnd
        {
            get;
            set;
        }//end of property IdentifyPeakStartEnd

        /// <summary>
        /// Indicates if peaks should have their raw and normalized baseline points
        /// identified.
        /// </summary>
        bool IdentifyBaselineCalcPoints
        {
            get;
            set;
        }//end of property IdentifyBaselineCalcPoints

        /// <summary>
        /// Indicates if peaks should have their fill depicted by their
        /// peak status and not selected fill color.
        /// </summary>
        bool PeakFillByStatus
        {
            // When true the fill colour comes from peak status.
            get;
            set;
        }//end of property PeakFillByStatus

        /// <summary>
        /// Can be set to annotate primary, secondary or both highlighted peaks.
        /// </summary>
        PeakHighlightAnnotations PeakHighlightAnnotation
        {
            // Can mark primary, secondary or both kinds of highlighted peaks.
            get;
            set;
        }//end of property PeakHighlightAnnotation

        /// <summary>
        /// Can be set to annotate events time-segment boundaries as vertical lines and display labels for these boundaries
        /// that include the event type and value, most usefull in ChemStation reintegrate analysis output reports.
        /// </summary>
        TimeSegmentAnnotations TimeSegmentAnnotation
        {
            // Draws segment boundaries and labels for events.
            get;
            set;
        }//end of property TimeSegmentAnnotation

        /// <summary>
        /// Defines how to draw legend.
        /// </summary>
        LinePreference LinePreferenceType
        {
            // How the legend is drawn.
            get;
            set;
        }//end of property LinePreferenceType

        /// <summary>
        /// Indicates if legend have to report second title.
        /// </summary>
        bool ShowSecondTitle
        {
            get;
            set;
        }//end of property ShowSecondTitle

        /// <summary>
        /// Indicates if the extracted chromatogram should show noise regions in Bold or not.
        /// This approach will help to identify the different segments of chromatogram acquired.
        /// </summary>
        bool ShowNoiseRegionsInBold
        {
            // Whether noise regions are drawn in bold.
            get;
            set;
        }//end of property ShowNoiseRegionsInBold

        new IPSetChromAnnotation Clone();
        bool Equals(IPSetChromAnnotation other);

        #endregion Public Interface
    }
}
