using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Bit flags, so a compound can carry MS, MSMS and ion-set data at once; Unspecified (zero)
    /// means the flags are not known.
    /// </summary>
    [Flags]
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum CpdSpectralTypes
    {
        [DisplayTextResource("CpdSpectralTypes_Unspecified")]
        Unspecified = 0,    // the data flags were never specificied and are not known.

        [DisplayTextResource("NitrogenRule_None")]
        MS = 0x00000001,    // MS data 

        [DisplayTextResource("NitrogenRule_None")]
        MSMS = 0x00000002,   // MSMS 

        [DisplayTextResource("NitrogenRule_None")]
        IonSet = 0x00000004,    // MS set of Ions
    }
}
