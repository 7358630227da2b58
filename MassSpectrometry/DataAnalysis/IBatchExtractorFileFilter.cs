namespace Agilent.MassSpectrometry.DataAnalysis
{


    #region Namespace Imports

    using System;

    #endregion

    /// <summary>
    /// This interface provides methods to access the IBatchExtractorFileFilter
    /// instance.
    /// </summary>
    public interface IBatchExtractorFileFilter : IParameter, ICollectionElement, ICloneable
    {
        #region Instance Properties

        /// <summary>
        /// Gets or sets the default value for this list of 
        /// <see cref="IBatchExtractorFileSelect"/> elements.
        /// </summary>
        /// <value>
        /// The default value for this list of <see cref="IBatchExtractorFileSelect"/> elements.
        /// </value>
        ICoreList<IBatchExtractorFileSelect> DefaultValue { get; set; }

        /// <summary>
        /// Gets or sets the Value of this list of 
        /// <see cref="IBatchExtractorFileSelect"/> elements.
        /// </summary>
        /// <value>
        /// The Value for this list of <see cref="IBatchExtractorFileSelect"/> elements.
        /// </value>
        ICoreList<IBatchExtractorFileSelect> Value { get; set; }

        #endregion

        #region Instance Methods

        /// <summary>
        /// Gives a deep copy of itself.
        /// </summary>
        /// <returns>
        /// A deep copy of itself in IBatchExtractorFileFilter type.
        /// </returns>
        IBatchExtractorFileFilter Clone();

        /// <summary>Determines whether this instance is [equal] to the given 
        /// IBatchExtractorFileFilter.</summary>
        /// <param name="other">The IBatchExtractorFileFilter to compare
        /// with this instance.</param>
        /// <returns>true if other and this instance
        /// are the considered equal, false otherwise.</returns>
        /// <exception cref="System.InvalidCastException">other was not a
        /// IBatchExtractorFileFilter.</exception>
        bool Equals(IBatchExtractorFileFilter other);

        #endregion
    }
}
