using System;
using System.Data;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Collection of hits with the best and highlighted choices selected by hit ID.
    /// </summary>
    public interface ISpectralLibrarySearchResult : ICloneable
    {
        IResultAttributeDefinitions ItemAttributeDefinitions
        {
            get;
        }

        /// <summary>
        /// Hits are identified by their ID values, which SetAsBest and SetHighlightedHit take.
        /// </summary>
        IList<ISpectralLibrarySearchHit> Hits { get; }

        /// <summary>
        /// Get the DataSet used for BDSWebControls table rendering.
        /// </summary>
        /// <remarks>
        /// Columns are defined by ILibrarySearchSetting.SearchResultAttribute
        /// </remarks>
        DataSet GetDataSet();

        /// <summary>
        /// GetBest reports the flagged hit, while SuggestBest applies rules and does not set the
        /// flag.
        /// </summary>
        ISpectralLibrarySearchHit GetBest();
        /// <summary>
        /// Takes a hit ID, not a list index.
        /// </summary>
        void SetAsBest(long libraryHitID);
        void ClearBestFlags();
        
        // suggest "best" according to rules
        ISpectralLibrarySearchHit SuggestBest();
        
        /// <summary>
        /// Takes a hit ID, not a list index.
        /// </summary>
        void SetHighlightedHit(long libraryHitID);
        ISpectralLibrarySearchHit GetHighlightedHit();

        LibrarySearchType LibrarySearchType { get; }

    }
}
