
namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Defines options for specifying isotope width for entropy deconvolution.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum DeconvolutionIsotopeWidthType
    {
        /// <summary>
        /// Determine isotope width automatically.
        /// </summary>
        [DisplayTextResource("DeconvolutionIsotopeWidthType_Automatic")]
        Automatic = 0,

        /// <summary>
        /// Determine isotopic peak width automatically. Setting program to behave like previous version.
        /// </summary>
        [DisplayTextResource("DeconvolutionIsotopeWidthType_OldAutomatic")]
        OldAutomatic = 1,

        /// <summary>
        /// Specify isotopic peak width.
        /// </summary>
        [DisplayTextResource("DeconvolutionIsotopeWidthType_Specified")]
        Specified = 2
    }
}
