/*
 * Models one ion species: a unique ID, abundance, m/z, an ion species label and a charge state,
 * plus a list of isotopes. Every scalar member can be read and written, but the isotope list can
 * only be read, so its contents change through the list itself. ComputeDynamicAttributesOnIsotopes
 * returns a single MaxHeight through an out parameter. Because it is an out parameter, every
 * implementation must assign it before returning, and callers need not initialize it.
 */
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Clone is redeclared with new so it returns ISpecies. A caller that holds the object as
    /// ICloneable still reaches the object-typed Clone, which an implementation may map separately.
    /// </summary>
    public interface ISpecies : ICloneable
    {
        // ********************************************************************************
        // ID
        // ********************************************************************************
        /// <summary>
        /// Unique ID for each Species object.
        /// </summary>
        long ID { get; set; }

        // ********************************************************************************
        // Abundance
        // ********************************************************************************
        /// <summary>
        /// Abundance value
        /// </summary> 
        double Abundance { get; set; }

        // ********************************************************************************
        // Mz
        // ********************************************************************************
        /// <summary>
        /// m/z
        /// </summary>
        double Mz { get; set; }

        // ********************************************************************************
        // IonSpecies
        // ********************************************************************************
        /// <summary>
        /// Ion Species
        /// </summary> 
        string IonSpecies { get; set; }

        // ********************************************************************************
        // ChargeState
        // ********************************************************************************
        /// <summary>
        /// Charge state
        /// </summary> 
        int ChargeState { get; set; }

        // ********************************************************************************
        // IsotopeList
        // ********************************************************************************
        /// <summary>
        /// List of ISO
        /// </summary>
        IList<ICombineIsotope> IsotopeList
        {
            // With no setter the list object stays fixed as far as this interface goes. Adding or
            // removing isotopes happens through IList members such as Add, Remove or the indexer.
            get;
        }

        // ********************************************************************************
        // Clone
        // ********************************************************************************
        /// <summary>
        /// Creates a copy of this object.
        /// </summary>
        /// <returns>copy of this object </returns>
        new ISpecies Clone();

        // ******************************************************************************
        // ComputeDynamicAttributesOnIsotopes
        // ******************************************************************************
        void ComputeDynamicAttributesOnIsotopes(
            out double MaxHeight);
    }
}
