using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Parameters used for annotating chromatogram peaks.
    /// </summary>
    public interface IPSetBaselinePeak : IParameterSet, IParameter, ICollectionElement, ICloneable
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
        /// Indicates if peaks should have their baseline drawn.
        /// </summary>
        bool DrawBaseline
        {
            // Whether the baseline is drawn.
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

        new IPSetBaselinePeak Clone();
        bool Equals( IPSetBaselinePeak other );

        #endregion Public Interface
    }
}
