using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Display that receives data item changes; initiatedHere separates changes started by this
    /// display from ones arriving from elsewhere, so a display can skip echoing its own change.
    /// </summary>
    public interface IUIUpdateDisplay
    {
        // ********************************************************************************
        // AddItem
        // ********************************************************************************
        /// <summary>
        /// Add Item to the display
        /// </summary>
        /// <param name="dataItem">Is IDataItem object</param>
        /// <param name="initiatedHere">if true it was initiated here, if false it was initiated somewhere else</param>
        /// <remarks>
        /// If IDataItem.ParentID == IDataItem.ID, it is a root item.
        /// </remarks>
        void AddItem(IDataItem dataItem, bool initiatedHere);

        // ********************************************************************************
        // UpdateItem
        // ********************************************************************************
        /// <summary>
        /// Update Item in the display
        /// </summary>
        /// <param name="dataActionItem">Is IDataActionItem object</param>
        /// <param name="initiatedHere">if true it was initiated here, if false it was initiated somewhere else</param>
        void UpdateItem(IDataActionItem dataActionItem, bool initiatedHere);

        // ********************************************************************************
        // ChangeHighlight
        // ********************************************************************************
        /// <summary>
        /// Change the Highlight state of the item in the display
        /// </summary>
        /// <param name="dataItem">Is IDataItem object</param>
        /// <param name="initiatedHere">if true it was initiated here, if false it was initiated somewhere else</param>
        [Obsolete]
        void ChangeHighlight(IDataItem dataItem, bool initiatedHere);

        // ********************************************************************************
        // ChangeDisplayState
        // ********************************************************************************
        /// <summary>
        /// Change the DisplayState of the item in the display
        /// </summary>
        /// <param name="dataItem">Is IDataItem object</param>
        /// <param name="initiatedHere">if true it was initiated here, if false it was initiated somewhere else</param>
        [Obsolete]
        void ChangeDisplayState(IDataItem dataItem, bool initiatedHere);

        // ********************************************************************************
        // DeleteItem
        // ********************************************************************************
        /// <summary>
        /// Delete item to the display
        /// </summary>
        /// <param name="dataItem">Is IDataItem object</param>
        void DeleteItem(IDataItem dataItem);

        // ********************************************************************************
        // Pause
        // ********************************************************************************
        /// <summary>
        /// Pause the DA_GraphicsDisplay (therefore not does expensive graphics drawing)
        /// </summary>
        void Pause();

        // ********************************************************************************
        // Reset
        // ********************************************************************************
        /// <summary>
        /// Clear the DA_GraphicsDisplay data and graphics
        /// </summary>
        void Reset();

        // ********************************************************************************
        // Resume
        // ********************************************************************************
        /// <summary>
        /// Resume the DA_GraphicsDisplay.Pause method. This allows expensive graphics drawing.
        /// </summary>
        void Resume();

        // ********************************************************************************
        // Reorder
        // ********************************************************************************
        /// <summary>
        /// Reorders the display if they support manual order.
        /// </summary>
        /// <param name="items">Is a IDataItem[]</param>
        void Reorder(IDataItem[] items);

        // ********************************************************************************
        // GetTitle
        // ********************************************************************************
        /// <summary>
        /// Check to see if component has a title, returns empty string if title is null
        /// </summary>
        string GetTitle();

        /// <summary>
        /// Reports whether the display holds data.
        /// </summary>
        bool HasData();

        /// <summary>
        /// Reports whether any data is highlighted.
        /// </summary>
        bool HasHighlightedData();
        /// <summary>
        /// Events raised to other displays for highlight, mark, delete, context menu and peak
        /// highlighting.
        /// </summary>
        event UIUpdateHighlightEventHandler ChangeHighlightEvent;
        event UIUpdateMarkEventHandler ChangeMarkEvent;
        event UIUpdateDeleteEventHandler DeleteEvent;
        event UIUpdateHighlightManyEventHandler ChangeHighlightManyEvent;
        event UIUpdateContextMenuEventHandler ShowContextMenuEvent;
        event UIUpdateHighlightPeaksEventHandler HighlightPeaksEvent;
    }
}
