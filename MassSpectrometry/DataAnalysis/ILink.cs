using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    ///<summary>
    /// contains the attribute values for an item of type Link.
    ///</summary>
    public interface ILink
    {
        ///<summary>
        /// Double property LinkDeltaMass
        ///</summary>
        double LinkDeltaMass
        {
            // Monoisotopic mass change of the link; LinkDeltaAvgMass holds the average-mass
            // change.
            get;
            set;
        }//end of property LinkDeltaMass

        ///<summary>
        /// String property LinkGainFormula
        ///</summary>
        string LinkGainFormula
        {
            // Formula added when the link forms; together with LinkLossFormula gives the net
            // change.
            get;
            set;
        }//end of property LinkGainFormula

        ///<summary>
        /// String property LinkLossFormula
        ///</summary>
        string LinkLossFormula
        {
            // Formula removed when the link forms.
            get;
            set;
        }//end of property LinkLossFormula

        ///<summary>
        /// String property LinkName
        ///</summary>
        string LinkName
        {
            get;
            set;
        }//end of property LinkName

        ///<summary>
        /// String property LinkSpecificity
        ///</summary>
        string LinkSpecificity
        {
            // Sites where the link may occur.
            get;
            set;
        }//end of property LinkSpecificity

        ///<summary>
        /// Item type of the link.
        ///</summary>
        E_ITEMTYPE LinkType
        {
            // Item type used to group the link.
            get;
            set;
        }//end of property LinkType

        /// <summary>
        /// Returns or sets delta avg mass.
        /// </summary>
        double LinkDeltaAvgMass
        {
            get;
            set;
        }//end of property LinkDeltaAvgMass
    }
}//end of namespace
