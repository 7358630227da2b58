
namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Defines options of content to export into a formatted report.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum ContentToInclude
    {
        /// <summary>
        /// Only for highlighted item in tree view, such as highlighted
        /// data item, compound result table row etc.
        /// </summary>
        [DisplayTextResource("ContentToInclude_HighlightedResults")]
        HighlightedResults = 0,

        /// <summary>
        /// Only for all compounds shown in compound result table. Filter applied
        /// is not displayed in compound result table. Do not consider filter
        /// applied.
        /// </summary>
        [DisplayTextResource("ContentToInclude_AllResults")]
        AllResults = 1,

        /// <summary>
        /// Items for whole data file, include all compound results, data spectra, 
        /// chromatograms etc.
        /// </summary>
        [DisplayTextResource("ContentToInclude_EntireDataFile")]
        EntireDataFile = 2,
        
        /// <summary>
        /// Only for all compounds shown in compound result table. Filter applied
        /// is not displayed in compound result table. Consider filter applied.
        /// </summary>
        [DisplayTextResource("ContentToInclude_VisibleResults")]
        VisibleResults = 3
    }
}
