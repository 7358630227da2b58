using System.Linq;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Defines source of fragment ions.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum FragmentIonSource
    {
        /// <summary>
        /// Default value, where source is not specified.
        /// </summary>
        [DisplayTextResource("FragmentIonSource_Unknown")]
        Unknown = 0,

        /// <summary>
        /// Get fragment ions from library.
        /// </summary>
        [DisplayTextResource("FragmentIonSource_Library")]
        Library = 1,

        /// <summary>
        /// Get fragment ions from high energy of ALL IONS MS/MS.
        /// </summary>
        [DisplayTextResource("FragmentIonSource_HighESpectrum")]
        HighESpectrum = 2
    }
}
