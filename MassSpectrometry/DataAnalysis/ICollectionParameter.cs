namespace Agilent.MassSpectrometry.DataAnalysis
{


    #region Namespace Imports

    using System;

    #endregion

    /// <summary>
    /// This interface provides methods to access the CollectionParameter
    /// instance.
    /// </summary>
    public interface ICollectionParameter<T> : IParameter, ICollectionElement, ICloneable
    {
        #region Instance Properties

        /// <summary>
        /// Gets or sets the value of this list of T.
        /// </summary>
        /// <value>The value for this list of T.</value>
        ICoreList<T> Value { get; set; }

        /// <summary>
        /// Gets or sets the default value for this list of T.
        /// </summary>
        /// <value>
        /// The default value for this list of T.
        /// </value>
        ICoreList<T> DefaultValue { get; set; }

        #endregion

        #region Instance Methods

        /// <summary>
        /// Determines whether this instance is [equal] to the given ICollectionParameter.
        /// </summary>
        /// <param name="other">The ICollectionParameter to compare
        /// with this instance.</param>
        /// <returns>true if other and this instance
        /// are the considered equal, false otherwise.</returns>
        /// <exception cref="System.InvalidCastException">other was not a
        /// ICollectionParameter instance.</exception>
        bool Equals(ICollectionParameter<T> other);

        /// <summary>
        /// Gives a deep copy of itself.
        /// </summary>
        /// <returns>
        /// A deep copy of itself in ICollectionParameter type.
        /// </returns>
        ICollectionParameter<T> Clone();

        #endregion
    }
}
