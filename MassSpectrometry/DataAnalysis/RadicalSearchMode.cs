using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
/// <summary>
/// Radical search mode defines what kind of radicals to search for, neutrals, anions, cations
/// </summary>
    [Flags]
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum RadicalSearchMode
    {
        /// <summary>
        /// Radical search mode was not specified
        /// </summary>
        [DisplayTextResourceAttribute("RadicalSearchMode_NotSpecified")]
        NotSpecified        = 0x0000,

        /// <summary>
        /// Search for neutral radicals
        /// </summary>
        [DisplayTextResourceAttribute("RadicalSearchMode_IncludeNeutrals")]
        IncludeNeutrals     = 0x0001,

        /// <summary>
        /// Search for radical anions
        /// </summary>
        [DisplayTextResourceAttribute("RadicalSearchMode_IncludeAnions")]
        IncludeAnions       = 0x0002,

        /// <summary>
        /// Search for radical cations
        /// </summary>
        [DisplayTextResourceAttribute("RadicalSearchMode_IncludeCations")]
        IncludeCations      = 0x0004,
        
        /// <summary>
        /// Search for everything (neutrals, anions, cations)
        /// </summary>
        [DisplayTextResourceAttribute("RadicalSearchMode_IncludeEverything")]
        IncludeEverything   = 0x0007
    }
}
