namespace Agilent.MassSpectrometry.DataAnalysis {
    #region Namespace Imports

    using System;

    #endregion

    /// <summary>
    /// This interface represents object types that contain values that can be
    /// converted to different units.
    /// </summary>
    public interface IConvertibleValueContainer {
        #region Instance Methods

        /// <summary>
        /// Converts the values when units are changed.
        /// </summary>
        /// <param name="units">The new units to convert to.</param>
        /// <param name="converter">The units converter to use.</param>
        /// <returns>true if the conversion was successful, false otherwise.</returns>
        /// <exception cref="ArgumentNullException">units or converter is null.</exception>
        bool ConvertUnits(IPSetUnits units, IUnitsConverter converter);

		/// <summary>
		/// Updates the precision to reflect the units.  
		/// </summary>
        bool UpdatePrecision();

        #endregion
    }
}
