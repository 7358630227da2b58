using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// The members of this interface allow a form to highlight selected items.
    /// </summary>
    public interface IItemHighlighting
    {
        #region Public Interface

        /// <summary>
        /// Deletes all highlighted items.
        /// </summary>
        /// <returns>True if all were successfully deleted.</returns>
        bool DeleteAllHighlightedItems();

        /// <summary>
        /// A list of the unique IDs of the currently highlighted items.
        /// </summary>
        /// <returns>The List</returns>
        List<int> GetHighLightedItems();

        /// <summary>
        /// Highlights the specified items, and sets all others to not-highlighted.
        /// </summary>
        /// <param name="itemIDs">List of the cached objects unique IDs.
        /// The ID of a type "T" object is found in the property "ID"</param>        
        void HighlightOnlyItems(List<int> itemIDs);        

        /// <summary>
        /// Returns true if any items are highlighted.
        /// </summary>
        /// <returns>True iff at least one item is highlighted.</returns>
        bool IsAnyItemHighLighted();
       
        /// <summary>
        /// Sets all items in the cache to highlighted or not highlighted.
        /// </summary>
        /// <param name="bHighLighted">True to leave items highlighted. False to unhighligh all items.</param>        
        void SetAllItems(bool bHighLighted);

        /// <summary>
        /// Sets the highlighted value of the items specified.
        /// </summary>
        /// <param name="itemIDs">List of the cached objects unique IDs.
        /// The ID of a type "T" object is found in the property "ID".</param>
        /// <param name="bHighlighted">True to highlight the specified items.</param>        
        void SetHighlightOfItems( List<int> itemIDs, bool bHighlighted );
       

        #endregion Public Interface
    }
}
