namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Structure display for library search hits.
    /// </summary>
    public interface IUIStructureDisplay
    {
        // ********************************************************************************
        // DataItem
        // ********************************************************************************
        /// <summary>
        /// Get the IDataItem for which the display displays data
        /// </summary>
        IDataItem DataItem
        {
            // The data item whose data the display shows.
            get;
        }
        // ********************************************************************************
        // ShowHighlightedHit
        // ********************************************************************************
        /// <summary>
        /// Display the highlighted library search hit.
        /// </summary>
        bool ShowHighlightedHit
        {
            // True displays the highlighted library search hit.
            get;
            set;
        }
        // ********************************************************************************
        // Copy
        // ********************************************************************************
        /// <summary>
        /// Copy to clipboard.
        /// </summary>
        void Copy();
    }
}
