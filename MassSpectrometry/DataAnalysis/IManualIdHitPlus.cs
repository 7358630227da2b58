using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Contains the attribute values for an item of type ManualIdHit.
    /// </summary>
    public interface IManualIdHitPlus : ICloneable
    {
        /// <summary>
        /// Uniquely identifies this result within the parent container.
        /// </summary>
        long ID
        {
            // Unique within the parent result only; SetAsBest finds hits by this value.
            get;
            set;
        }//end of property ID

        /// <summary>
        /// True iff this compound is the best in the list.
        /// </summary>
        bool Best
        {
            // Normally set through the parent SetAsBest so only one hit is best.
            get;
            set;
        }//end of property Best

        /// <summary>
        /// The name of the compound.
        /// </summary>
        string CompoundName
        {
            get;
            set;
        }//end of property CompoundName

        /// <summary>
        /// Molecular formula of the compound.
        /// </summary>
        string MolecularFormula
        {
            get;
            set;
        }//end of property MolecularFormula

        /// <summary>
        /// Ion species of this compound.
        /// </summary>
        string IonSpecies
        {
            get;
            set;
        }//end of property IonSpecies

        /// <summary>
        ///	The charge state associated with the calculated mass.
        ///	A strange combination of calculated mass and charge state may represent.
        ///	itself as a molecule or molecule fragment that is doubly or triply charged,
        ///	as opposed to only singly charged. Charge depending on the ion polarity mode;
        ///	positive ion mode is positive;
        ///	negative ion mode is negative.
        /// </summary>
        int ChargeState
        {
            // Sign follows polarity: positive in positive ion mode, negative in negative mode.
            get;
            set;
        }//end of property ChargeState

        /// <summary>
        /// Notes about this compound.
        /// </summary>
        string Notes
        {
            get;
            set;
        }//end of property Notes

        /// <summary>
        /// Structure.
        /// </summary>
        string Structure
        {
            get;
            set;
        }//end of property Structure

        /// <summary>
        /// CASId.
        /// </summary>
        string CasId
        {
            get;
            set;
        }//end of property CasId

        /// <summary>
        /// KEGG Id.
        /// </summary>
        string KeggId
        {
            get;
            set;
        }//end of property KeggId

        /// <summary>
        /// HMP Id.
        /// </summary>
        string HmpId
        {
            get;
            set;
        }//end of property HmpId

        /// <summary>
        /// LMP Id.
        /// </summary>
        string LipidId
        {
            get;
            set;
        }//end of property LipidId

        /// <summary>
        /// SwissProt Id.
        /// </summary>
        string SwissProtId
        {
            get;
            set;
        }//end of property SwissProtId

        /// <summary>
        /// Score.
        /// </summary>
        double Score
        {
            // Score of the hit.
            get;
            set;
        }

        /// <summary>
        /// File path for the structure, next to Structure itself.
        /// </summary>
        string StructurePath { get; set; }
    }//end of interface IManualIdHitPlus

}//end of namespace
