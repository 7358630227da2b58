namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using Resources = Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources;

    /// <summary>
    /// Enum to define criteria for inclusion of data points in spectra (within spectrabuilders)
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
    public enum SpectrumScanInclusion
    {
        /// <summary>
        /// Apex only spectra
        /// </summary>
        [DisplayTextResourceAttribute("SpectrumScanInclusion_Apex")]
        Apex,

        /// <summary>
        /// Average spectra
        /// </summary>
        [DisplayTextResourceAttribute("SpectrumScanInclusion_Average")]
        Average,
    }
}
