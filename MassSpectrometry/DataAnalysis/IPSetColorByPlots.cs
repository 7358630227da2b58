using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// PSet on how to color up all chroms/specs within an analysis item.
    /// </summary>
    public interface IPSetColorByPlots : IParameterSet, IParameter, ICollectionElement, ICloneable
    {
        #region Public Interface

        /// <summary>
        /// TIC or Extracted chromatogram or MSSpectrum.
        /// </summary>
        ItemType PlotItemType
        {
            // Kind of plot that this colouring applies to.
            get;
            set;
        }

        /// <summary>
        /// To define an extracted chromatogram's target - "MSI" Or "MSMSI".
        /// </summary>
        string ChromSpecType
        {
            // Chooses the MS or MS/MS target of the chromatogram.
            get;
            set;
        }

        /// <summary>
        /// * ItemType is Extracted Chromatogram - e.g. 
        ///    - LineDefinition.Weight = 2
        ///    - LineDefinition.Color = RGB(255,0,0)
        ///    - LineDefinition.Pattern = LKKDD 
        /// </summary>
        ILineDefinition PlotLineDefinition
        {
            // Weight, colour and pattern used for the plot line.
            get;
            set;
        }

        new IPSetColorByPlots Clone();
        bool Equals( IPSetColorByPlots other );

        #endregion Public Interface
    }
}
