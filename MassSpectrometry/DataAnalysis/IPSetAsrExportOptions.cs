using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// ASR export Graphic data options set.
    /// </summary>
    public interface IPSetAsrExportOptions : IParameterSet, IParameter, ICollectionElement, ICloneable
    {
        #region public properties
        /// <summary>
        /// Export acquisition data in the form of Chemstation Chromatographic report,
        /// specified by Peak Window (Min) parameters.
        /// </summary>
        double PeakWindow
        {
            // Peak window in minutes.
            get;
            set;
        }//end of PeakWindow

        #endregion public properties

        new IPSetAsrExportOptions Clone();
        bool Equals(IPSetAsrExportOptions other);
    }
}
