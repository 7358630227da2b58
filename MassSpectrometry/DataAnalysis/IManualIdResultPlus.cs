using System;
using System.Collections.Generic;
using System.Data;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Contains the source result and the meta data associated with that result.
    /// </summary>
    public interface IManualIdResultPlus : ICloneable
    {
        #region Public Interface

        /// <summary>
        /// The PSet uses to perform manual ID..
        /// </summary>
        IPSetManualIDResult ManualIdPSet
        {
            // Parameters used to produce these hits.
            get;
        }//end of property ManualIdPSet

        /// <summary>
        /// The list of hits created by this operation.
        /// </summary>
        IList<IManualIdHitPlus> Hits
        {
            // Read-only property; the list itself may still be changeable.
            get;
        }//end of property Hits

        /// <summary>
        /// Get the manual ID hit that was determined to be the best.
        /// </summary>
        /// <returns>The IManualIDHitPlus that was best.</returns>
        IManualIdHitPlus GetBest();

        /// <summary>
        /// Get a super set dataset consisting of ManualIDHit+ModuleOutput+...
        /// </summary>
        /// <returns>The Super Set</returns>
        DataSet GetDataSet();

        /// <summary>
        /// Sets the ID as Best.
        /// </summary>
        /// <param name="hitId">The ID of the IManualIdHit plus to make "Best".</param>
        void SetAsBest(long hitId);
        #endregion Public Interface


        /// <summary>
        /// DataAnalysisResultAttributeDefinitions
        /// </summary>
        IResultAttributeDefinitions ItemAttributeDefinitions
        {
            // Attribute definitions describing the hit fields.
            get;
        }
    }
}
