using System;
using System.Collections.Generic;
using System.Data;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Describes method identification result for acquisition data file.
    /// </summary>
    public interface IAcqMethodIdentificationResults : ICloneable
    {
        /// <summary>
        /// Gets the list of identified compounds and all the related
        /// attributes, taken from all spectrum nodes.
        /// </summary>
        IList<IAcqMethodIdentificationHit> Hits { get; }

        /// <summary>
        /// Gets the list of attributes that are common to all compounds
        /// and being reported on currently.
        /// </summary>
        /// <value>The list of attributes that are common to all compounds
        /// and being reported on currently.</value>
        IResultAttributeDefinitions ItemAttributeDefinitions { get; }

        /// <summary>
        /// Reset all hit to NOT best.
        /// </summary>
        void ClearBestFlags();

        /// <summary>
        /// Gets the compound that is marked as best.
        /// </summary>
        /// <returns>
        /// The hit identification result of the compound the best with the
        /// highest identification score. If there is more than one with the
        /// highest identification score, the hit of compound is selected with
        /// lowest integer value based on MCSearch ordering.
        /// </returns>
        IAcqMethodIdentificationHit GetBest();

        /// <summary>
        /// Gets the highlight compound.
        /// </summary>
        /// <returns>Highlighted hit.</returns>
        IAcqMethodIdentificationHit GetHighlightedHit();

        /// <summary>
        /// Gets meta data table.
        /// </summary>
        /// <returns>Meta data table.</returns>
        DataSet GetDataSet();

        /// <summary>
        /// Sets the particular hit in the matched method identification results as the "best hit."
        /// </summary>
        /// <param name="hitID">Unique ID of method identification hit.</param>
        void SetAsBest(long hitID);

        /// <summary>
        /// Set highlighted flags only for given hit, others not highlighted.
        /// </summary>
        /// <param name="hitID">Unique ID of method identification hit.</param>
        void SetHighlightedHit(long hitID);
    }
}
