namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Sequence table bound to one data item.
    /// </summary>
    public interface IUISequenceTableDisplay
    {
        // ********************************************************************************
        // DataItem
        // ********************************************************************************
        /// <summary>
        /// Get the IDataItem for which the table displays data
        /// </summary>
        IDataItem DataItem
        {
            // The data item whose data the table shows.
            get;
        }
        // ********************************************************************************
        // CurrentSequence
        // ********************************************************************************
        /// <summary>
        /// Get the currently displayed sequence in the table
        /// </summary>
        string CurrentSequence { get; set; }
    }
}
