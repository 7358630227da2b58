using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Parameter holding a list of title elements, with typed Value and DefaultValue.
    /// </summary>
    public interface ITitleElementListParameter : IParameter, ICollectionElement, ICloneable
    {
        // ********************************************************************************
        // DefaultValue
        // ********************************************************************************
        /// <summary>
        /// Get/Set parameter default value
        /// </summary>
        new ICoreList<ITitleElement> DefaultValue { get; set; }

        // ********************************************************************************
        // Value
        // ********************************************************************************
        /// <summary>
        /// Get/Set the value of param
        /// </summary>
        new ICoreList<ITitleElement> Value { get; set; }

        // ********************************************************************************
        // Equals
        // ********************************************************************************
        /// <summary>
        /// Determines whether this instance and a specified object, which must also be 
        /// an <see cref="ITitleElementListParameter"/> object, have the same value.
        /// </summary>
        /// <param name="other">object</param>
        bool Equals(ITitleElementListParameter other);

        // ********************************************************************************
        // Clone
        // ********************************************************************************
        /// <summary>
        /// Creates a copy of this IParameter object with copies of properties.
        /// </summary>
        /// <returns>copy of this IParameter object with copies of properties </returns>
        new ITitleElementListParameter Clone();
    }
}
