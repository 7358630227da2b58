using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Parameter holding a list of species definitions, with typed Value and DefaultValue hiding
    /// the untyped IParameter members.
    /// </summary>
    public interface ISpeciesDefinitionListParameter : IParameter, ICollectionElement, ICloneable
    {
        // ********************************************************************************
        // DefaultValue
        // ********************************************************************************
        /// <summary>
        /// Get/Set parameter default value
        /// </summary>
        new ICoreList<ISpeciesDefinition> DefaultValue { get; set; }

        // ********************************************************************************
        // Value
        // ********************************************************************************
        /// <summary>
        /// Get/Set the value of param
        /// </summary>
        new ICoreList<ISpeciesDefinition> Value { get; set; }

        // ********************************************************************************
        // Equals
        // ********************************************************************************
        /// <summary>
        /// Determines whether this instance and a specified object, which must also be 
        /// an <see cref="ISpeciesDefinitionListParameter"/> object, have the same value.
        /// </summary>
        /// <param name="other">object</param>
        bool Equals(ISpeciesDefinitionListParameter other);

        // ********************************************************************************
        // Clone
        // ********************************************************************************
        /// <summary>
        /// Creates a copy of this IParameter object with copies of properties.
        /// </summary>
        /// <returns>copy of this IParameter object with copies of properties </returns>
        new ISpeciesDefinitionListParameter Clone();
    }
}
