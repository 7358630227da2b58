using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// This is a wrapper class that contains specific attributes for a result member.
    /// If the contained attribute meets specific criteria, the containing result object will be modified.
    /// </summary>
    public interface IMsPeakInfo : ICloneable
    {
        /// <summary>
        /// Abundance.
        /// </summary>
        double Abundance
        {
            get;
            set;
        }//end of property Abundance

        /// <summary>
        /// Calculated abundance.
        /// </summary>
        double CalculatedAbundance
        {
            get;
            set;
        }//end of property CalculatedAbundance

        /// <summary>
        /// Calculated mz.
        /// </summary>
        double CalculatedMz
        {
            get;
            set;
        }//end of property CalculatedMz

        /// <summary>
        /// Charge state.
        /// </summary>
        short ChargeState
        {
            // short here, while IMsPeak holds int.
            get;
            set;
        }//end of property ChargeState

        /// <summary>
        /// End index.
        /// </summary>
        int EndIdx
        {
            // End of the peak span by index; to be read with StartIdx.
            get;
            set;
        }//end of property EndIdx

        /// <summary>
        /// Ion species.
        /// </summary>
        string IonSpecies
        {
            get;
            set;
        }//end of property IonSpecies

        /// <summary>
        /// MaxY.
        /// </summary>
        double MaxY
        {
            get;
            set;
        }//end of property MaxY

        /// <summary>
        /// Mz.
        /// </summary>
        double Mz
        {
            get;
            set;
        }//end of property Mz

        /// <summary>
        /// Resolution.
        /// </summary>
        double Resolution
        {
            get;
            set;
        }//end of property Resolution
		
        /// <summary>
        /// Saturated.
        /// </summary>
        bool Saturated
        {
            get;
            set;
        }//end of property Saturated

        /// <summary>
        /// Start index.
        /// </summary>
        int StartIdx
        {
            // Start of the peak span by index.
            get;
            set;
        }//end of property StartIdx

        /// <summary>
        /// Width.
        /// </summary>
        double Width
        {
            get;
            set;
        }//end of property Width

        ///<summary>
        /// create a deep copy of this object
        ///</summary>
        new IMsPeakInfo Clone();
    }
}
