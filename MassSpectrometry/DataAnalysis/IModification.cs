using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    ///<summary>
    /// contains the attribute values for an item of type Modification.
    ///</summary>
    public interface IModification
    {
        ///<summary>
        /// Double property ModificationDeltaMass
        ///</summary>
        double ModificationDeltaMass
        {
            // Monoisotopic mass change; ModificationDeltaAvgMass holds the average.
            get;
            set;
        }//end of  property ModificationDeltaMass

        ///<summary>
        /// String property ModificationGainFormula
        ///</summary>
        string ModificationGainFormula
        {
            // Formula added; with the loss formula this gives the net change.
            get;
            set;
        }//end of  String property ModificationGainFormula

        ///<summary>
        /// String property ModificationLossFormula
        ///</summary>
        string ModificationLossFormula
        {
            get;
            set;
        }//end of  String property ModificationLossFormula

        ///<summary>
        /// String property ModificationName
        ///</summary>
        string ModificationName
        {
            get;
            set;
        }//end of  String property ModificationName

        ///<summary>
        /// String property ModificationSpecificity
        ///</summary>
        string ModificationSpecificity
        {
            // Sites where the modification may occur.
            get;
            set;
        }//end of  String property ModificationSpecificity

        ///<summary>
        /// Item type property ModificationType
        ///</summary>
        E_ITEMTYPE ModificationType
        {
            get;
            set;
        }//end of  property ModificationType

        /// <summary>
        /// Returns or sets delta avg mass.
        /// </summary>
        double ModificationDeltaAvgMass
        {
            get;
            set;
        }

        ///<summary>
        /// Bool property ModificationNGlycoConsensus
        ///</summary>
        bool ModificationNGlycoConsensus
        {
            // Marks an N-glycosylation consensus-site modification.
            get;
            set;
        }

        /// <summary>
        /// Returns or sets consensus sequence reguler expression.
        /// </summary>
        string ConsensusSequenceRegularExpression
        {
            // Pattern the consensus sequence must match.
            get;
            set;
        }

        /// <summary>
        /// Returns true if current modification should be cut off according to news rule
        /// </summary>
        bool Migrate { get; }
    }
}//end of namespace
