namespace Agilent.MassSpectrometry.DataAnalysis
{
    using System;

    /// <summary>
    /// Masses for one ion. Difference and RelativeDifference are read-only and derived.
    /// RelativeDifference is usually given in ppm. For example, if the measured value is 500.0010
    /// and the reference is 500.0000, the difference is 0.0010 and the relative value is 2 ppm.
    /// </summary>
    public interface ICalculatedMass : IConvertibleValueContainer, ICloneable
    {
        #region Instance Properties

        /// <summary>
        /// Gets/sets the mass value as calculated from the chemical formula.
        /// </summary>
        /// <value>The mass value as calculated from the chemical formula.</value>
        double CalculatedMz { get; set; }

        /// <summary>
        /// Gets the absolute difference.
        /// </summary>
        /// <value>The absolute difference.</value>
        double Difference { get; }

        /// <summary>
        /// Gets/sets the mass defect.
        /// </summary>
        /// <value>The mass defect.</value>
        double MassDefect { get; set; }

        /// <summary>
        /// Gets/sets the monoisotopic Mz.
        /// </summary>
        /// <value>The monoisotopic Mz.</value>
        double MonoisotopicMz { get; set; }

        /// <summary>
        /// Gets/sets the reference Mz.
        /// </summary>
        /// <value>The reference Mz.</value>
        double ReferenceMz { get; set; }

        /// <summary>
        /// Gets the relative difference.
        /// </summary>
        /// <value>The relative difference.</value>
        double RelativeDifference { get; }

        /// <summary>
        /// Gets/sets the ion species.
        /// </summary>
        /// <value>The ion species.</value>
        string IonSpecies { get; set; }

        #endregion
    }
}
