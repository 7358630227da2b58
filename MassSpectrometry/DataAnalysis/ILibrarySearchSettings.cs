namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// The interface containg library search-related params.
    /// </summary>
    public interface ILibrarySearchSettings
    {
        #region search page
        /// <summary>
        /// multiple library search selection PSet.
        /// </summary>
        IPSetMultipleLibrarySelection MultiLibrarySelection
        {
            // Choice of several libraries to search together.
            get;
            set;
        }//end of property

        /// <summary>
        /// unit mass search settings PSet.
        /// </summary>
        IPSetLibrarySearch UnitMassSearchSettings
        {
            // Search settings used for unit-mass data.
            get;
            set;
        }//end of property

        /// <summary>
        /// accurate mass search settings PSet.
        /// </summary>
        IPSetLibrarySearchLC AccurateMassSearchSettings
        {
            // Search settings used for accurate-mass data.
            get;
            set;
        }//end of property

        /// <summary>
        /// peak filter PSet.
        /// </summary>
        IPSetPeakFilter PeakFilter
        {
            // Filter applied to peaks before searching.
            get;
            set;
        }//end of property

        /// <summary>
        /// file information.
        /// </summary>
        IBDAFileInformation FileInformation
        {
            get;
            set;
        }//end of property

        /// <summary>
        /// Library selecting.
        /// </summary>
        IPSetLibrarySelection LibrarySelection
        {
            // Single library choice, next to MultiLibrarySelection.
            get;
            set;
        }//end of property

        /// <summary>
        /// search settings PSet.
        /// </summary>
        IPSetLibrarySearchBase SearchSettings
        {
            // Base type of the unit-mass and accurate-mass settings; holds whichever applies.
            get;
            set;
        }//end of property
        #endregion
    }//end of interface
}//end of namespace
