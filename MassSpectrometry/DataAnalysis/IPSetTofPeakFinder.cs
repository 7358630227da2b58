/*
 * Extends the peak-find parameter set with Tof peak finder settings: baseline chunk size and
 * fractions, tolerance, spike width, required valley, and an optional restricted X range.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetTofPeakFinder : IPSetPeakFind
    {
        bool FastBaseline { get; set; }
        Int64 BaselineChunkSize { get; set; }
        Int64 BaselineMinimumChunks { get; set; }
        double BaselineFractionSkip { get; set; }
        double BaselineFractionUse { get; set; }
        double Tolerance { get; set; }
        Int64 DetectMaximumSpikeWidth { get; set; }
        double DetectRequiredValley { get; set; }
        bool DoRestrictXRange { get; set; }
        IRange RestrictedXRange { get; set; }
        new IPSetTofPeakFinder Clone();
        new bool Equals(IPSetTofPeakFinder other);
    }
}
