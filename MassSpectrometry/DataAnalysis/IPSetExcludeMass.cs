/*
 * Declares settings for excluding masses. It holds a collection of m/z ranges, an ExcludeMasses
 * switch, and width values that go with a SingleMzExpansionMode, plus a typed Clone and Equals.
 */
using System;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;


namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetExcludeMass : IParameterSet
    {
        RangeCollection ExcludeMassRanges { get; set; }

        /// <summary>
        /// These five width and mode members appear with the same names and types in
        /// IPSetExtractChrom, IPSetFindCpdsAutoMsMs and IPSetFindCpdsFormula.
        /// </summary>
        double SingleMzWidth { get; set; }
        double SinglePpmWidth { get; set; }
        double AsymmetricMzWidthLow { get; set; }
        double AsymmetricMzWidthHigh { get; set; }
        SingleMzExpansionMode SingleMzExpansionMode { get; set; }


        bool ExcludeMasses { get; set; }

        #region ICloneable<IPSetExcludeMass> Members


        IPSetExcludeMass Clone();
        bool Equals(IPSetExcludeMass other);
        #endregion
    }
}
