namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Formula results table that raises an event when the selected row changes.
    /// </summary>
    public interface IUIFormulaResultsDisplay
    {
        // ********************************************************************************
        // ChangeSelectedFormulaEvent
        // ********************************************************************************
        /// <summary>
        /// Event sent when another row is selected in the FormulaGenerator table.
        /// </summary>
        event UIFormulaSelectedChangedEventHandler ChangeSelectedFormulaEvent;


        // ********************************************************************************
        // HighlightMassData
        // ********************************************************************************
        /// <summary>
        /// List of highlighted Mass data
        /// </summary>
        int[] HighlightedMassData
        {
            // Indexes of the highlighted mass data entries.
            get;
        }

    }
}
