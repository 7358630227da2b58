namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Contract for a dialog that lists analysis files; the caller sets the list and the
    /// highlights, and reads the selection back.
    /// </summary>
    public interface ISelectAnalysis
    {
        // ********************************************************************************
        // AnalysisFiles
        // ********************************************************************************
        /// <summary>
        /// set the list of analysis files to be displayed in the dialog.
        /// </summary>
        IDataItem[] AnalysisFiles
        {
            // Write-only; the dialog does not hand back the list it was given.
            set;
        }
        // ********************************************************************************
        // HighlightFiles
        // ********************************************************************************
        /// <summary>
        /// set the list of files to be highlighted.
        /// </summary>
        IDataItem[] HighlightFiles
        {
            // Write-only; items here are expected to be among AnalysisFiles.
            set;
        }
        // ********************************************************************************
        // SelectedFiles
        // ********************************************************************************
        /// <summary>
        /// retrieve an array of IDataItem currently selected in the dialog.
        /// </summary>
        IDataItem[] SelectedFiles
        {
            // Read when SelectionChangeEvent fires to get the current selection.
            get;
        }
        // ********************************************************************************
        // SelectionChangeEvent
        // ********************************************************************************
        /// <summary>
        /// the selectionchange event handler.  Allows the parent of the ISelectAnalysis dialog
        /// to respond to file selection changes in the dialog.
        /// </summary>
        event SelectionChangeEventHandler SelectionChangeEvent;
    }
}
