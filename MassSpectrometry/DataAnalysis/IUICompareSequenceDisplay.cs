namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Sequence comparison display.
    /// </summary>
    public interface IUICompareSequenceDisplay
    {
        // ********************************************************************************
        // containsAll
        // ********************************************************************************
        /// <summary>
        /// Check if one item is in the list. 
        /// </summary>
        /// <remarks>Threadsafe.</remarks>
        /// <param name="items">list of item</param>
        bool ContainsAll(IDataItem[] items);
    }
}
