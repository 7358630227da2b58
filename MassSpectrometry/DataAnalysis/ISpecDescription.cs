/*
 * Describes a spectrum: its type and subtype, acquisition and background time windows, and
 * compound, scan method and group numbers.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Spectrum description.
    /// </summary>
    public interface ISpecDescription : IDescription, IConsistency, ICloneable, IConvertibleValueContainer
    {
        SpecType SpecType { get; set; }
        SpecSubType SpecSubType { get; set; }
        RangeCollection AcqTimeRanges { get; set; }
        RangeCollection BackgroundTimeRanges { get; set; }
        /// <summary>
        /// A single overall range, unlike the two RangeCollection properties above, which can hold
        /// several windows.
        /// </summary>
        IRange OverallAcqTimeRange { get; set; }
        int CompoundNumber { get; set; }
        int ScanMethodNumber { get; set; }
        int GroupID { get; set; }
    }
}
