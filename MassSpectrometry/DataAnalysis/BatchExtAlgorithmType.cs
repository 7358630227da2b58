namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// List of batch extraction algorithm type.
    /// </summary>
    public enum BatchExtAlgorithmType
    {
        /// <summary>
        /// Extract by using Molecular Feature Extraction algorithm.
        /// </summary>
        FindByMFE,

        /// <summary>
        /// Extract by using Recursive algorithm.
        /// </summary>
        FindByRecursion,

        /// <summary>
        /// Extract by using LMFE algorithm.
        /// </summary>
        FindByLMFERecursion,

        /// <summary>
        /// Extract by using Formula algorithm.
        /// </summary>
        FindByFormula
    }
}
