using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Parameter holding a single string as value and default.
    /// </summary>
    public interface IStringParameter : IParameter, ICollectionElement, ICloneable
    {
        // ********************************************************************************
        // Value
        // ********************************************************************************
        /// <summary>
        /// Get/Set parameter value
        /// </summary>
        new string Value { get; set; }


        // ********************************************************************************
        // DefaultValue
        // ********************************************************************************
        /// <summary>
        /// Get/Set parameter default value
        /// </summary>
        new string DefaultValue { get; set; }

        // ********************************************************************************
        // Equals
        // ********************************************************************************
        /// <summary>
        /// Determines whether this instance and a specified object, which must also be 
        /// an <see cref="IStringParameter"/> object, have the same value.
        /// </summary>
        /// <param name="other">object</param>
        bool Equals(IStringParameter other);

        // ********************************************************************************
        // Clone
        // ********************************************************************************
        /// <summary>
        /// Creates a copy of this IParameter object with copies of properties.
        /// </summary>
        /// <returns>copy of this IParameter object with copies of properties </returns>
        new IStringParameter Clone();
    }
}
