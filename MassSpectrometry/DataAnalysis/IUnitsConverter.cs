using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Converts values, arrays and ranges between data units; array and range overloads change
    /// their argument in place.
    /// </summary>
    public interface IUnitsConverter
    {
        // ********************************************************************************
        // Convert
        // ********************************************************************************
        /// <summary>
        /// Converts a double value from an old unit value to a new unit value.
        /// </summary>
        /// <param name="oldUnit"> the unit to be converted from </param>
        /// <param name="newUnit"> the unit to be converted to </param>
        /// <param name="value"> the value to be converted</param>
        /// <returns>the converted value</returns>
        double Convert(DataUnit oldUnit, DataUnit newUnit, double value);

        // ********************************************************************************
        // Convert
        // ********************************************************************************
        /// <summary>
        /// Converts an array of double values from an old unit value to a new unit value.
        /// </summary>
        /// <param name="oldUnit"> the unit to be converted from </param>
        /// <param name="newUnit"> the unit to be converted to </param>
        /// <param name="values"> the array of values to be converted</param>
        void Convert(DataUnit oldUnit, DataUnit newUnit, double[] values);

        // ********************************************************************************
        // Convert
        // ********************************************************************************
        /// <summary>
        /// Converts an integer value from an old unit value to a new unit value.
        /// </summary>
        /// <param name="oldUnit"> the unit to be converted from </param>
        /// <param name="newUnit"> the unit to be converted to </param>
        /// <param name="value"> the value to be converted</param>
        /// <returns>the converted value</returns>
        int Convert(DataUnit oldUnit, DataUnit newUnit, int value);

        // ********************************************************************************
        // Convert
        // ********************************************************************************
        /// <summary>
        /// Converts an array of integer values from an old unit value to a new unit value.
        /// </summary>
        /// <param name="oldUnit"> the unit to be converted from </param>
        /// <param name="newUnit"> the unit to be converted to </param>
        /// <param name="values"> the array of values to be converted</param>
        void Convert(DataUnit oldUnit, DataUnit newUnit, int[] values);

        // ********************************************************************************
        // Convert
        // ********************************************************************************
        /// <summary>
        /// Converts a long integer value from an old unit value to a new unit value.
        /// </summary>
        /// <param name="oldUnit"> the unit to be converted from </param>
        /// <param name="newUnit"> the unit to be converted to </param>
        /// <param name="value"> the value to be converted</param>
        /// <returns>the converted value</returns>
        long Convert(DataUnit oldUnit, DataUnit newUnit, long value);

        // ********************************************************************************
        // Convert
        // ********************************************************************************
        /// <summary>
        /// Converts an array of long integer values from an old unit value to a new unit value.
        /// </summary>
        /// <param name="oldUnit"> the unit to be converted from </param>
        /// <param name="newUnit"> the unit to be converted to </param>
        /// <param name="values"> the array of values to be converted</param>
        void Convert(DataUnit oldUnit, DataUnit newUnit, long[] values);

        // ********************************************************************************
        // Convert
        // ********************************************************************************
        /// <summary>
        /// Converts an <see cref="Range"></see> value from an old unit value to a new unit value.
        /// </summary>
        /// <param name="currentUnit"> the unit to be converted from </param>
        /// <param name="newUnit"> the unit to be converted to </param>
        /// <param name="theRange"> value range to be converted</param>
        void Convert(DataUnit currentUnit, DataUnit newUnit, IRange theRange);

        // ********************************************************************************
        // Convert
        // ********************************************************************************
        /// <summary>
        /// Converts the <see cref="RangeCollection"></see> from an old unit value to a new unit value.
        /// This method calls the rangeConvert method to change the value of a range
        /// belonging to this RangeCollection.
        /// </summary>
        /// <param name="currentUnit"> the unit to be converted from </param>
        /// <param name="newUnit"> the unit to be converted to </param>
        /// <param name="theCollection"> value range to be converted</param>
        void Convert(DataUnit currentUnit, DataUnit newUnit, RangeCollection theCollection);

        // ********************************************************************************
        // Interpolate
        // ********************************************************************************
        /// <summary>
        /// Interpolated a double value from an old unit value to a new unit value.
        /// </summary>
        /// <param name="oldUnit"> the unit to be converted from </param>
        /// <param name="newUnit"> the unit to be converted to </param>
        /// <param name="value"> the value to be converted</param>
        /// <returns>the converted value</returns>
        double Interpolate(DataUnit oldUnit, DataUnit newUnit, double value);


        // ********************************************************************************
        // Interpolate
        // ********************************************************************************
        /// <summary>
        /// Interpolated an array of double values from an old unit value to a new unit value.
        /// </summary>
        /// <param name="oldUnit"> the unit to be converted from </param>
        /// <param name="newUnit"> the unit to be converted to </param>
        /// <param name="values"> the array of values to be converted</param>
        void Interpolate(DataUnit oldUnit, DataUnit newUnit, double[] values);

        // ********************************************************************************
        // Interpolate
        // ********************************************************************************
        /// <summary>
        /// Interpolated an Range from an old unit to a new unit
        /// </summary>
        /// <param name="oldUnit"> the unit to be converted from </param>
        /// <param name="newUnit"> the unit to be converted to </param>
        /// <param name="rangeValue"> the Range to be converted</param>
        void Interpolate(DataUnit oldUnit, DataUnit newUnit, IRange rangeValue);
    }
}
