namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Pset member adding for chromatographic peak detection algorithm 
    /// from Discovery workflow.
    /// </summary>
    public interface IPSetBatchExtSelectAlgorithmType
    {
        /// <summary>
        /// Common settings of algorithm.
        /// </summary>
        BatchExtAlgorithmType SelectedAlgorithm
        {
            // Peak detection algorithm chosen for batch extraction.
            get;
            set;
        }

        /// <summary>
        /// Interface has no ICloneable base, so this Clone stands alone.
        /// </summary>
        IPSetBatchExtSelectAlgorithmType Clone();
        bool Equals(IPSetBatchExtSelectAlgorithmType other);

    }//end of class IPSetBatchExtSelectAlgorithmType
}//end of namespace
