namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Holds the chosen data files and the last browsed folder. It does not extend IParameterSet.
    /// </summary>
    public interface IPSetDataFileList
    {
        /// <summary>
        /// Gets or sets the selected data files.
        /// </summary>
        ICoreList<IBatchExtractorFileSelect> SelectedFileName { get; set; }

        /// <summary>
        /// Gets or sets the most recently opened directory.
        /// </summary>
        string RecentOpenedDirectory { get; set; }

        /// <summary>
        /// Returns an independent copy of the file selection.
        /// </summary>
        IPSetDataFileList Clone();
        /// <summary>
        /// Compares two file selections by value.
        /// </summary>
        bool Equals(IPSetDataFileList other);
    }
}
