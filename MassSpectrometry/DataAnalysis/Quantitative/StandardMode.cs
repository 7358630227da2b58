namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using Resources = Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources;

    /// <summary>
    /// Internal or External standard mode
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
    public enum StandardMode
    {
        /// <summary>
        /// Internal Std
        /// </summary>
        [DisplayTextResourceAttribute("StandardMode_IStd")]
        IStd,

        /// <summary>
        /// External Std
        /// </summary>
        [DisplayTextResourceAttribute("StandardMode_EStd")]
        EStd,
    }
}
