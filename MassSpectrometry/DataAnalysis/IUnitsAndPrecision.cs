namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// The data value type and unit of a value, with the precision it is shown at.
    /// </summary>
    public interface IUnitsAndPrecision
    {
        DataValueType DataValueType { get; set; }

        DataUnit DataUnit { get; set; }

        DisplayPrecisionType PrecisionType { get; set; }

        long PrecisionDigits { get; set; }

        /// <summary>Copies all four settings from the source.</summary>
        void CopyFrom(IUnitsAndPrecision source);

        /// <summary>True when all four settings are equal.</summary>
        bool Equals(IUnitsAndPrecision other);
    }
}
