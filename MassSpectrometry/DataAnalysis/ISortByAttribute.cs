namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// List sortable by one result attribute; Sort always ascends and Reverse flips the current
    /// order.
    /// </summary>
    public interface ISortByAttribute
    {
        // ********************************************************************************
        // Sort
        // ********************************************************************************
        /// <summary>
        /// Sort the list in ascending order
        /// </summary>
        void Sort(ResultAttribute attribute);

        // ********************************************************************************
        // Reverse
        // ********************************************************************************
        /// <summary>
        /// Reverse the order of the list
        /// </summary>
        void Reverse();

        // ********************************************************************************
        // SortAttribute
        // ********************************************************************************
        /// <summary>
        /// Gets the current SortAttribute
        /// </summary>
        /// <value>The result attribute on which the list is sorted</value>
        ResultAttribute SortAttribute
        {
            // The attribute passed to the most recent Sort.
            get;
        }

        // ********************************************************************************
        // SortDirection
        // ********************************************************************************
        /// <summary>
        /// Gets the current SortDirection
        /// </summary>
        /// <value>Ascending or Descending</value>
        SortDirection SortDirection
        {
            // Changes to descending after Reverse on an ascending list.
            get;
        }

        // ********************************************************************************
        // IsSorted
        // ********************************************************************************
        /// <summary>
        /// Gets the sorted state of the list
        /// </summary>
        bool IsSorted
        {
            // False until Sort has been called.
            get;
        }

    }
}
