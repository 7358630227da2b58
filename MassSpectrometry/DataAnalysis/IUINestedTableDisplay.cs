namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Nested table display, with row expansion and per-level sorting and visibility.
    /// </summary>
    public interface IUINestedTableDisplay
    {
        // ********************************************************************************
        // NestHorizontally
        // ********************************************************************************
        /// <summary>
        /// Get or set the NestHorizontally property
        /// </summary>
        bool NestHorizontally
        {
            // True lays nested tables out horizontally.
            get;
            set;
        }

        // ********************************************************************************
        // Remove api from IUIUpdateDisplay
        // ********************************************************************************
        // The following methods are moved into this interface
        // and removed from IUIUpdateDisplay
        void ExpandRows(bool allRows);
        /// <summary>
        /// Shows rows down to the given nesting level.
        /// </summary>
        void ShowLevel(int level);
        /// <summary>
        /// allRows applies to every row, otherwise only the selected ones.
        /// </summary>
        void CollapseRows(bool allRows);
        /// <summary>
        /// One array of column names per nesting level.
        /// </summary>
        string[][] VisibleNestedColumns();
        /// <summary>
        /// One array of sort entries per nesting level.
        /// </summary>
        SortedTableColumns[][] SortedNestedColumns();
        /// <summary>
        /// Refreshes the displayed rows.
        /// </summary>
        void UpdateRows();
    }
}
