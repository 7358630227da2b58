using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Interface for DB objects. Interacts with the new result objects.
    /// </summary>
    public interface ICpdDbAccessor : IDisposable, IResultAttributeDefinitions, ICloneable
    {
        #region Properties
        /// <summary>
        /// For backward compatibility, this will be used to verify the database file entered
        /// </summary>
        string DatabaseName
        {
            // Used to check which database file is open.
            get;
        }

        /// <summary>
        /// The version of the database that is open.
        /// </summary>
        string DatabaseVersion
        {
            get;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns false if the file could not be opened.
        /// </summary>
        bool OpenDatabase(string fullPath);

        /// <summary>
        /// Each search returns a DataSet of matching rows. dbFilter limits the search by radical
        /// handling.
        /// </summary>
        DataSet SearchByFormula(RadicalSearchMode dbFilter, string formulaToMatch);

        /// <summary>
        /// massTolerance is applied around massToMatch, in the same units as the mass.
        /// </summary>
        DataSet SearchByMass(RadicalSearchMode dbFilter, double massToMatch, double massTolerance);

        DataSet SearchByMassAndTime(
            RadicalSearchMode dbFilter,
            double massToMatch,
            double massTolerance,
            //select those entries that don't have a retention time specified (i.e. public spectral libraries)
            bool allowEntriesWithoutTimes,
            double retentionTimeToMatch,
            double retentionTimeTolerance);

        /// <summary>
        /// Returns every entry in the database with no filter applied.
        /// </summary>
        DataSet GetAllDBEntries();

        /// <summary>
        /// Returns the library spectra for a compound id.
        /// </summary>
        List<LibSpectrumInfo> SearchSpectrumByID(Int32 Id);

        #endregion
    }
}
