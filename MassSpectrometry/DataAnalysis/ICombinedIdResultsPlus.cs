namespace Agilent.MassSpectrometry.DataAnalysis {
    using System;
    using System.Data;
    using System.Collections.Generic;

    /// <summary>
    /// This interface provides methods to access the combined mass spec ID
    /// results object. It includes methods allowing manipulation of the BestFlag
    /// and HighlightedFlag based on their ID.
    /// </summary>
    public interface ICombinedIDResultsPlus : ICoreList<IIdentificationResults>, IResult {
        #region Instance Methods

        /// <summary>
        /// The first overload builds a new DataSet. The second fills an existing one for
        /// externalID, limited to limitOnRows rows.
        /// </summary>
        DataSet GetDataSet();
        void GetDataSet(int externalID, int limitOnRows, ref DataSet existingDataSet);
        /// <summary>
        /// SuggestBest only proposes a hit. GetBest returns the hit whose best flag is set.
        /// </summary>
        IMergedIDHitPlus SuggestBest();
        IMergedIDHitPlus GetBest();
        /// <summary>
        /// Marks the hit with this merged id as the best one.
        /// </summary>
        void SetAsBest(Int64 mergedIDHitID);
        /// <summary>
        /// Removes the best mark from every hit.
        /// </summary>
        void ClearBestFlags();
        /// <summary>
        /// Highlighting is separate from the best flag. It marks the hit currently selected in the
        /// UI.
        /// </summary>
        void SetHighlightedHit(Int64 hitID);
        IMergedIDHitPlus GetHighlightedHit();

        #endregion


        #region Instance Properties

        /// <summary>
        /// Gets a collection of MergedIDHitPlus objects.
        /// </summary>
        IList<IMergedIDHitPlus> MergedIDHitsPlus { get; }

        /// <summary>
        /// Gets a reference to the item attribute definitions.
        /// </summary>
        /// <value>A reference to the item attribute definitions.</value>
        IResultAttributeDefinitions ItemAttributeDefinitions { get; }

        #endregion

        /// <summary>
        /// returns a string containing all algorithms that contributed to this
        /// result set. i.e. "BioConfirm and All Ions"
        /// </summary>
        string IdentificationTechniques
        {
            get;
        }

        /// <summary>
        /// returns # of Biospecies Confirmation Hits
        /// </summary>
        /// <returns></returns>
        int NumOfBioHits();

        /// <summary>
        /// returns true if this Result object contains any Biospecies Confirmation Results
        /// </summary>
        /// <returns></returns>
        bool ContainBioConfirmResults();

        // ID tools requires the following functionality in order to allow the user to remove
        // and unconfirm during manual species confirmation

        /// <summary>
        /// allows to user to delete a set of merged Id hits
        /// using their unique IDs.  Returns true if
        /// items found and deleted.  The indicies of the array
        /// have to correspond to the indexes of the merged
        /// id hits inside this list
        /// </summary>
        /// <param name="hitIDs"></param>
        /// <returns></returns>
        bool DeleteMergedIdHitsUsingID(int[] hitIDs);



        /// <summary>
        /// Tells whether any of the results came from the All Ions algorithm.
        /// </summary>
        bool ContainAllIonsResults();


        /// <summary>
        /// returns the formulae of the searched hit ID's in a list of strings.  these strings 
        /// are the monoisotopic mass of the formulae along with the ion species 
        /// (i.e. M+H or 2M+2H)
        /// </summary>
        /// <param name="hitIDs"></param>
        /// <returns></returns>
        IList<string> GetMergedIdHitFormulaeUsingID(int[] hitIDs);

        /// <summary>
        /// an ID to uniquely identify the collisionenergylookup hit
        /// </summary>
        int CollisionEnergyLibraryHitID { set; get; }
    }
}
