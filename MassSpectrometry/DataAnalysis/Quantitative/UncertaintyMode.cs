namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using Resources = Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources;

    /// <summary>
    /// Uncertainty Mode
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
    public enum UncertaintyMode
    {
        /// <summary>
        /// Relative calibration 
        /// </summary>
        [DisplayTextResourceAttribute("UncertaintyMode_Relative")]
        Relative,

        /// <summary>
        /// Absolute Calibration
        /// </summary>
        [DisplayTextResourceAttribute("UncertaintyMode_Absolute")]
        Absolute,
    }
}
