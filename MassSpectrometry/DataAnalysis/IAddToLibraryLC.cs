using System.Data;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    //------------------------------------------------------------------------
    // Description: This Class interfaces 
    //              - IAddToLibraryLC
    //------------------------------------------------------------------------
    #region IAddToLibraryLC object
    /// <summary>
    /// Interface is used for adding compounds to the library. Add and checking
    /// for possible duplicate compounds.
    /// </summary>
    public interface IAddToLibraryLC
    {
        /// <summary>
        /// Adds user selected compound to the library. Before this is done
        /// specific parmeters such as if compound is duplciate.
        /// </summary>
        /// <param name="ds">The compound information.</param>
        /// <param name="spec">The spectra associated with this compound.</param>
        /// <param name="pset">Preset associted with this the process.</param>
        void Add(DataSet ds, ISpectrum[] spec, IPSetAddToLibraryLC pset);

        /// <summary>
        /// Searches for compound within the library.
        /// </summary>
        /// <param name="cpdParams">Compound search param.</param>
        /// <returns>Found compounds.</returns>
        DataSet SearchCompound(IPSetAddToLibraryUserSpectraLC cpdParams);

        /// <summary>
        /// Check the compounds to see if any are duplicates against compounds
        /// in the library.
        /// </summary>
        /// <param name="cpds">Compounds.</param>
        /// <param name="pset">Pset that holds the search parameters.</param>
        DataSet CheckForDuplicates(DataSet cpds, IPSetAddToLibraryCompoundLC pset);

        /// <summary>
        /// Check if search is allowed.
        /// </summary>
        /// <param name="param">Data item.</param>
        /// <returns>true if multi threaded search is allowed otherwise false.</returns>
        bool IsAllowed(IDataItem[] param);
    }
    #endregion
}
