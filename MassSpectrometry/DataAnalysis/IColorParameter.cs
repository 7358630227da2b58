namespace Agilent.MassSpectrometry.DataAnalysis
{


    #region Namespace Imports

    using System;
    using System.Drawing;

    #endregion

    /// <summary>
    /// This interface provides methods to access the ColorParameter
    /// instance.
    /// </summary>
    public interface IColorParameter : IParameter
    {
        #region Instance Properties

        /// <summary>
        /// Gets or sets the value of this ColorParameter instance.
        /// </summary>
        Color Value { get; set; }

        /// <summary>
        /// Gets or sets the default value of this ColorParameter instance.
        /// </summary>
        Color DefaultValue { get; set; }

        #endregion

        #region Instance Methods

        /// <summary>
        /// Determines whether this instance is [equal] to the given IColorParameter.
        /// </summary>
        /// <param name="other">The IColorParameter to compare
        /// with this instance.</param>
        /// <returns>
        /// true if other and this instance
        /// are the considered equal, false otherwise.
        /// </returns>
        /// <exception cref="System.InvalidCastException">other was not a
        /// IColorParameter instance.</exception>
        bool Equals(IColorParameter other);

        /// <summary>
        /// Gives a deep copy of itself.
        /// </summary>
        /// <returns>
        /// A deep copy of itself in IColorParameter type.
        /// </returns>
        IColorParameter Clone();

        #region Component parameters

        /// <summary>
        /// Gets the LongParameter object for the alpha value of the color.
        /// </summary>
        /// <value>This object influences the transparency of the color.</value>
        ILongParameter AValue { get; }

        /// <summary>
        /// Gets the LongParameter object for the red value of the color.
        /// </summary>
        ILongParameter RValue { get; }

        /// <summary>
        /// Gets the LongParameter object for the green value of the color.
        /// </summary>
        ILongParameter GValue { get; }

        /// <summary>
        /// Gets the LongParameter object for the blue value of the color.
        /// </summary>
        ILongParameter BValue { get; }

        #endregion

        #endregion
    }
}
