namespace Agilent.MassSpectrometry.DataAnalysis {
    #region Namespace Imports

    using System.Collections.Generic;

    #endregion

    /// <summary>
    /// This interface provides a method to correlate/diff compound lists.
    /// </summary>
    public interface ICompoundCorrelationEngine {
        #region Instance Methods

        /// <summary>
        /// Generic method used to perform a correlation.
        /// </summary>
        /// <param name="reference">The reference.</param>
        /// <param name="sample">The sample.</param>
        /// <param name="parameterSet">The parameter set.</param>
        /// <returns>The IDifferentialCompoundList list containing the diff results.</returns>
        IDifferentialCompoundList Run(IList<ICompound> reference, IList<ICompound> sample, IPSetAlignmentInfo parameterSet);

        #endregion
    }
}
