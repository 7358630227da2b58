namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Table display bound to one data item.
    /// </summary>
    public interface IUIBoundTableDisplay
    {
        // ********************************************************************************
        // DataItem
        // ********************************************************************************
        /// <summary>
        /// Get the IDataItem for which the table displays data
        /// </summary>
        IDataItem DataItem
        {
            // The data item whose data this table shows.
            get;
        }
        // ********************************************************************************
        // ShowPeakHeaders
        // ********************************************************************************
        /// <summary>
        /// Sets the first column header to Peak nr. and resets the column headers.
        /// </summary>
        void ShowPeakHeaders();
    }
}
