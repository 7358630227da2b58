/*
 * Declares seven short labels as enum members, numbered 0 to 6 in order.
 */
using Agilent.MassSpectrometry.DataAnalysis;
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public enum Abbreviations
    {
        Acq,
        Chrom,
        Cmd,
        Min,
        Max,
        MS,
        Spec
    }
}
