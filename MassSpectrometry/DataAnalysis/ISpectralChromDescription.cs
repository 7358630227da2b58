/*
 * Extends a chromatogram description with a collection of signal ranges and one reference range.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface ISpectralChromDescription : IChromDescription, IDescription, IConsistency, ICloneable, IConvertibleValueContainer
    {
        RangeCollection SignalRanges { get; set; }
        IRange ReferenceRange { get; set; }
    }
}
