using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Holds result attribute values; attributes without a value give null from Value and
    /// RoundedValue and an empty string from ValueString.
    /// </summary>
    public interface IResultAttributes
    {
        // ********************************************************************************
        // ValuedAttributes
        // ********************************************************************************
        /// <summary>
        /// Get the valued result attributes.
        /// </summary>
        /// <value>A <see cref="List{T}"/> of type <see cref="ResultAttribute"/> that 
        /// contains those result attributes that have value.</value>
        List<ResultAttribute> ValuedAttributes
        {
            // Contains only attributes for which HasValue would return true.
            get;
        }

        // ********************************************************************************
        // UnitsAndPrecision
        // ********************************************************************************
        /// <summary>
        /// Method for getting the units and precision based on DataValueType .
        /// </summary>
        /// <param name="dvType">the data value type</param>
        /// <returns>the Units and Precision</returns>
        IUnitsAndPrecision UnitsAndPrecision(DataValueType dvType);
        
        // ********************************************************************************
        // ClearAllValues
        // ********************************************************************************
        /// <summary>
        /// Clears all result attribute values.
        /// </summary>
        /// <remarks>Use this method when the results are being recalculated.</remarks>
        void ClearAllValues();
        // ********************************************************************************
        // HasValue
        // ********************************************************************************
        /// <summary>
        /// Determine if the result attribute has a value.
        /// </summary>
        /// <param name="attribute">The result attribute.</param>
        /// <returns>Ture if the result attribute has a value, otherwise False.</returns>
        bool HasValue(ResultAttribute attribute);

        // ********************************************************************************
        // ClearValues
        // ********************************************************************************
        /// <summary>
        /// Clear the result attribute value.
        /// </summary>
        /// <param name="attribute">The result attribute.</param>
        void ClearValues(ResultAttribute attribute);

        // ********************************************************************************
        // RoundedValue
        // ********************************************************************************
        /// <summary>
        /// Get a result attribute rounded value.
        /// </summary>
        /// <param name="attribute">The result attribute.</param>
        /// <returns>The result attribute rounded value as an <see cref="Object"/>.
        /// If the specified result attribute does not have a value, this method returns null.
        /// </returns>
        object RoundedValue(ResultAttribute attribute);

        // ********************************************************************************
        // Value
        // ********************************************************************************
        /// <summary>
        /// Get a result attribute value.
        /// </summary>
        /// <param name="attribute">The result attribute.</param>
        /// <returns>The result attribute value as an <see cref="Object"/>.
        /// If the specified result attribute does not have a value, this method returns null.
        /// </returns>
        object Value(ResultAttribute attribute);

        // ********************************************************************************
        // ValueString
        // ********************************************************************************
        /// <summary>
        /// Get a result attribute value string.
        /// </summary>
        /// <param name="attribute">The result attribute.</param>
        /// <returns>The result attribute value string as a <see cref="string"/>.
        /// If the specified result attribute does not have a value, this method returns an empty string.
        /// </returns>
        string ValueString(ResultAttribute attribute);

    }
}
