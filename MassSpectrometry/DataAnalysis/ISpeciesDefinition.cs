using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Ion species definition; the pass-through methods use the formula and mass rules from
    /// IIonSpeciesDetails.
    /// </summary>
    public interface ISpeciesDefinition : IIonSpeciesDetails, ICloneable
    {
        SpeciesType SpeciesType
        {
            get;
        }

        /// <summary>
        /// Inactive definitions remain in the list but are switched off.
        /// </summary>
        bool Active
        {
            get;
            set;
        }

        // ********************************************************************************
        // Pass Through Methods
        // ********************************************************************************
        bool IsValid();
        /// <summary>
        /// Builds the molecular formula of this species from a base formula.
        /// </summary>
        string MolecularFormula(string baseFormula);
        /// <summary>
        /// Derives the neutral mass M from an observed ion m/z using this species definition.
        /// </summary>
        double NeutralMassOfM(double ionMz);

        // ********************************************************************************
        // Clone
        // ********************************************************************************
        /// <summary>
        /// Creates a copy of this object.
        /// </summary>
        /// <returns>copy of this object </returns>
        new ISpeciesDefinition Clone();


        // ********************************************************************************
        // Equals
        // ********************************************************************************
        /// <summary>
        /// Determines whether this instance and a specified object, which must also be 
        /// an <see cref="ISpeciesDefinition"/> object, have the same value.
        /// </summary>
        /// <param name="other">object</param>
        bool Equals(ISpeciesDefinition other);
    }
}
