/*
 * Represents one hit from a compound database search. It holds identifiers from several databases,
 * reference and measured mass and retention time, match scores, sequence data, and best and
 * highlighted flags. It is also a list of IFormulaMsDetail items that can be fetched by id, and it
 * can adjust for delay time. Item-level and list-level attribute definitions describe its fields,
 * and UnitsAndPrecision gives the formatting for each value type.
 */
namespace Agilent.MassSpectrometry.DataAnalysis {
    /// <summary>
    /// 	Interface for cpd db search hit.
    /// </summary>
    public interface ICpdDbSearchHit :ICoreList<IFormulaMsDetail>, IAdjustDelayTime {
        #region Properties

        /// <summary>
        /// Identifier of the hit itself, held apart from CompoundId and AgilentId.
        /// </summary>
        int ID
        {
            get;
            set;
        }

        /// <summary>
        /// Flags the hit chosen as best; Highlighted is a separate flag.
        /// </summary>
        bool Best
        {
            get;
            set;
        }

        int CompoundId
        {
            get;
            set;
        }

        string CompoundName
        {
            get;
            set;
        }

        string CasId
        {
            get;
            set;
        }

        string DigestEnzyme
        {
            get;
            set;
        }

        double ReferenceMass
        {
            get;
            set;
        }

        string FormulaOfM   // FormulaOfMonoisotopicMass
        {
            get;
            set;
        }

        string HmpId
        {
            get;
            set;
        }

        string IonSpecies
        {
            get;
            set;
        }

        string KeggId
        {
            get;
            set;
        }

        string LipidId
        {
            get;
            set;
        }

        string MetlinId
        {
            get;
            set;
        }

        int AgilentId
        {
            get;
            set;
        }

        string Notes
        {
            get;
            set;
        }

        double ReferenceRetentionTime
        {
            get;
            set;
        }

        /// <summary>
        /// The isotope abundance, isotope spacing, mass and retention-time matches sit beside the
        /// overall MatchScore.
        /// </summary>
        double IsotopeAbundanceMatch
        {
            get;
            set;
        }

        double IsotopeSpacingMatch
        {
            get;
            set;
        }

        double MassMatch
        {
            get;
            set;
        }

        double RetentionTimeMatch
        {
            get;
            set;
        }

        double MatchScore
        {
            get;
            set;
        }

        double Mass
        {
            get;
            set;
        }

        /// <summary>
        /// Get-only, like RelativeMassDifference and RetentionTimeDifference.
        /// </summary>
        double MassDifference
        {
            get;
        }

        double RelativeMassDifference
        {
            get;
        }

        double RetentionTime
        {
            get;
            set;
        }

        int NumSpectra
        {
            get;
            set;
        }

        /// <summary>
        /// Held as a string, not as a bool.
        /// </summary>
        string ReferenceRetentionTimeAvailable
        {
            get;
            set;
        }

        double RetentionTimeDifference
        {
            get;
        }

        /// <summary>
        /// Definitions for item-level attributes, paired with ListAttributeDefinitions for the list
        /// level.
        /// </summary>
        IResultAttributeDefinitions ItemAttributeDefinitions
        {
            get;
        }

        IResultAttributeDefinitions ListAttributeDefinitions
        {
            get;
        }

        string Location
        {
            get;
            set;
        }

        string Sequence
        {
            get;
            set;
        }

        string SequenceName
        {
            get;
            set;
        }

        string SequenceType
        {
            get;
            set;
        }

        string SwissProtId
        {
            get;
            set;
        }

        string Modifications
        {
            get;
            set;
        }

        string Links
        {
            get;
            set;
        }

        string PredictedModifications
        {
            get;
            set;
        }

        /// <summary>
        /// Set independently of Best.
        /// </summary>
        bool Highlighted
        {
            get;
            set;
        }

        string Structure
        {
            get;
            set;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Typed clone that returns a search hit.
        /// </summary>
        ICpdDbSearchHit Clone();

        /// <summary>
        /// Finds a contained IFormulaMsDetail by its id.
        /// </summary>
        IFormulaMsDetail GetById( int id );
        string FormulaOfMz { get; }

        /// <summary>
        /// Returns the units and precision for the given kind of value.
        /// </summary>
        IUnitsAndPrecision UnitsAndPrecision( DataValueType dvType );

        #endregion
    }
}
