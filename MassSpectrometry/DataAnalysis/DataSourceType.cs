
namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Enumerates list of data source type.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum DataSourceType
    {
        /// <summary>
        /// Acquired data file.
        /// </summary>
        [DisplayTextResource("DataSourceType_Acquired")]
        Acquired = 0,

        /// <summary>
        /// Imported data file.
        /// </summary>
        [DisplayTextResource("DataSourceType_Imported")]
        Imported = 1,

        /// <summary>
        /// Data file being used as reference
        /// </summary>
        [DisplayTextResource("DataSourceType_Reference")]
        Reference = 2
    }
}
