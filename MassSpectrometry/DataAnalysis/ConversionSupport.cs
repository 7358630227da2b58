
namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Defines options of the type of unit conversion to perform on an object.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum ConversionSupport
    {
        /// <summary>
        /// Conversion is not specified.
        /// </summary>
        [DisplayTextResource("ConversionSupport_None")]
        None = 0,

        /// <summary>
        /// Precision only. Data units cannot be specified. This is used by data objects in Target analysis that don't have
        /// independent data and presentation data units such as description and compound properties
        /// </summary>
        [DisplayTextResource("ConversionSupport_PrecisionOnly")]
        PrecisionOnly = 1,

        /// <summary>
        /// Presentation and data units, as well as precision are supported.
        /// </summary>
        [DisplayTextResource("ConversionSupport_UnitsAndPrecision")]
        UnitsAndPrecision = 2,
    }
}
