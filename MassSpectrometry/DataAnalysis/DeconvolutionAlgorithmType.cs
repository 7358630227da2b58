
namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Defines options for the method of deconvolution.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum DeconvolutionAlgorithmType
    {
        /// <summary>
        /// Maximum entropy deconvolution.
        /// </summary>
        [DisplayTextResource("DeconvolutionAlgorithmType_MaximumEntropy")]
        MaximumEntropy = 0,

        /// <summary>
        /// Peak modeling deconvolution.
        /// </summary>
        [DisplayTextResource("DeconvolutionAlgorithmType_PeakModeling")]
        PeakModeling = 1
    }
}
