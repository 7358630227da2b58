using System.Linq;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Defines data source display styles in the source tree.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum DataView
    {
        /// <summary>
        /// Organizes all data sources by analysis, where all the data for one instrumental analysis, 
        /// for example TIC and specrum scan, is grouped together even when the data for that analysis
        /// was acquired from different MS devices.
        /// </summary>
        [DisplayTextResource("DataView_AnalysisCentric")]
        AnalysisCentric = 0,

        /// <summary>
        /// Organizes all data sources by MS device, where all the data for one instrumental analysis, 
        /// for example TIC and scan, is kept separate when the data for that analysis came from more then one device.
        /// </summary>
        [DisplayTextResource("DataView_DataCentric")]
        DataCentric = 1,
    }
}
