using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// A chromatographic peak list with area totals. AreaSum and MaxArea are the denominators
    /// behind each peak's AreaSumPercent and AreaPercent.
    /// </summary>
    public interface IChromPeakList : IPeakList, IResult, ICloneable
    {
        #region Instance Properties

        /// <summary>
        /// Gets the sum of all the chromatographic peak areas in this chromatogram.
        /// </summary>
        double AreaSum { get; }

        /// <summary>
        /// Gets Maximum Area found in this chromatogram.
        /// </summary>
        double MaxArea { get; }

        #endregion
    }
}
