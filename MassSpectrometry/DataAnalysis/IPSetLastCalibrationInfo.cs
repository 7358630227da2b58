/*
 * Declares stored calibration choices: the reference mass file name and list strings, a tolerance
 * value, a highlighted-peaks switch and selected ranges, with a typed Clone and Equals.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetLastCalibrationInfo : IParameterSet
    {
        string LastUsedReferenceMassFilename { get; set; }
        string LastUsedReferenceMassList { get; set; }
        double LastUsedToleranceValue { get; set; }
        bool UseHighlightedPeaks { get; set; }
        RangeCollection SelectedRanges { get; set; }

        #region ICloneable<IPSetLastCalibrationInfo> Members


        IPSetLastCalibrationInfo Clone();
        bool Equals(IPSetLastCalibrationInfo other);

        /// <summary>
        /// This property is declared after Clone and Equals, but it is still an ordinary get/set
        /// member of the same contract.
        /// </summary>
        bool UseReferenceMassList { get; set; }

        #endregion
    }
}
