namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Intact Protein Module - Modification
    /// </summary>
    public interface IIntactProteinModification
    {
        /// <summary>
        /// Name of the modification this limit applies to.
        /// </summary>
        string ModName { get; set; }
        /// <summary>
        /// Upper count allowed for ModName.
        /// </summary>
        int MaxLimit { get; set; }
    }
}
