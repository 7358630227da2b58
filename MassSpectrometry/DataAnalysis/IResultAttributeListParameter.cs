using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Parameter holding a list of result attributes; the new members hide the untyped IParameter
    /// ones with typed list versions.
    /// </summary>
    public interface IResultAttributeListParameter : IParameter, ICollectionElement, ICloneable
    {
        // ********************************************************************************
        // DefaultValue
        // ********************************************************************************
        /// <summary>
        /// Get/Set parameter default value
        /// </summary>
        new ICoreList<ResultAttribute> DefaultValue { get; set; }

        // ********************************************************************************
        // Value
        // ********************************************************************************
        /// <summary>
        /// Get/Set the value of param
        /// </summary>
        new ICoreList<ResultAttribute> Value { get; set; }

        // ********************************************************************************
        // Equals
        // ********************************************************************************
        /// <summary>
        /// Determines whether this instance and a specified object, which must also be 
        /// an <see cref="IResultAttributeListParameter"/> object, have the same value.
        /// </summary>
        /// <param name="other">object</param>
        bool Equals(IResultAttributeListParameter other);

        // ********************************************************************************
        // Clone
        // ********************************************************************************
        /// <summary>
        /// Creates a copy of this IParameter object with copies of properties.
        /// </summary>
        /// <returns>copy of this IParameter object with copies of properties </returns>
        new IResultAttributeListParameter Clone();
    }
}
