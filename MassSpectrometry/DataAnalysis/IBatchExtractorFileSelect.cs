namespace Agilent.MassSpectrometry.DataAnalysis
{


    #region Namespace Imports

    using System;
    using System.Collections.Generic;

    #endregion

    /// <summary>
    /// This interface provides methods to access the IBatchExtractorFileSelect
    /// instance.
    /// </summary>
    public interface IBatchExtractorFileSelect : ICloneable
    {
        #region Instance Properties

        /// <summary>
        /// Gets the FileName of this IBatchExtractorFileSelect instance, which 
        /// represents the FileName of the data file on which to open.
        /// </summary>
        /// <value>
        /// The FileName of this IBatchExtractorFilterSelect instance.
        /// </value>
        string FileName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the view will automatically 
        /// displayed.
        /// </summary>
        /// <value>
        /// true if the view will automatically displayed, false otherwise.
        /// </value>
        bool AutoShow { get; set; }

        /// <summary>
        /// Gets or sets a list of selected sample groups.
        /// </summary>
        /// <value>The selected sample groups.</value>
        List<string> SampleGroups { get; set; }

        #endregion

        #region Instance Methods

        /// <summary>
        /// Gives a deep copy of itself.
        /// </summary>
        /// <returns>
        /// A deep copy of itself in IBatchExtractorFileSelect type.
        /// </returns>
        IBatchExtractorFileSelect Clone();

        /// <summary>
        /// Determines whether this instance is [equal] to the given IBatchExtractorFileSelect.
        /// </summary>
        /// <param name="other">The IBatchExtractorFileSelect to compare
        /// with this instance.</param>
        /// <returns>true if other and this instance
        /// are the considered equal, false otherwise.</returns>
        /// <exception cref="System.InvalidCastException">other was not a
        /// IBatchExtractorFileSelect.</exception>
        bool Equals(IBatchExtractorFileSelect other);

        #endregion
    }
}
