using System;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// A closed interval of values (a time or m/z window) with its units and precision.
    /// </summary>
    public interface IRange : IUnitsAndPrecision, IConsistency, ICloneable
    {
        double Start { get; set; }

        double End { get; set; }

        /// <summary>True when the range holds no value (its start lies after its end).</summary>
        bool IsEmpty();

        /// <summary>
        /// The range as text at its display precision: "start-end", or a single value when start
        /// and end are equal; <paramref name="valuesDisplayed"/> is 1, or 0 for an empty range.
        /// </summary>
        string ValueString(bool withUnits, out int valuesDisplayed);

        /// <summary>As <see cref="ValueString"/>, with every digit of the values.</summary>
        string ExtendedValueString(bool withUnits, out int valuesDisplayed);

        void WriteXml(XmlWriter writer);

        new IRange Clone();
    }
}
