namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using Resources = Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources;

    /// <summary>
    /// An enum defining different Spectrum Extraction speciality algorithms.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
    public enum SpectrumExtractionOverride
    {
        /// <summary>
        /// No algorithm was overridden.
        /// </summary>
        [DisplayTextResourceAttribute("SpectrumExtractionOverride_Default")]
        Default,

        /// <summary>
        /// The algorithm was overridden to mass hunter's targeted MSMS loader.
        /// </summary>
        [DisplayTextResourceAttribute("SpectrumExtractionOverride_TargetedMSMS")]
        TargetedMSMS,

        /// <summary>
        /// The algorithm was overridden to mass hunter's average scan loader.
        /// </summary>
        [DisplayTextResourceAttribute("SpectrumExtractionOverride_AverageScan")]
        AverageScan,

        /// <summary>
        /// The algorithm was overridden to mass hunter's deconvoluted scan loader.
        /// </summary>
        [DisplayTextResourceAttribute("SpectrumExtractionOverride_DeconvolutedScan")]
        DeconvolutedScan,
    }
}
