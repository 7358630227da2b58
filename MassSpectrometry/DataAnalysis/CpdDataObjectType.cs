using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Data object type for compound chromatogram or spectrum.
    /// </summary>
    [Flags]
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum CpdDataObjectType
    {
        /// <summary>
        /// None data object type.
        /// </summary>
        [DisplayTextResource("CpdDataObjectType_None")]
        None = 0x0000,
        /// <summary>
        /// MS spectrum.
        /// </summary>
        [DisplayTextResource("CpdDataObjectType_MsSpectrum")]
        MsSpectrum = 0x0001,
        /// <summary>
        /// MSMS spectrum.
        /// </summary>
        [DisplayTextResource("CpdDataObjectType_MsMsSpectrum")]
        MsMsSpectrum = 0x0002,
        /// <summary>
        /// MS chromatogram.
        /// </summary>
        [DisplayTextResource("CpdDataObjectType_MsChromatogram")]
        MsChromatogram = 0x0004,
        /// <summary>
        /// MSMS chromatogram.
        /// </summary>
        [DisplayTextResource("CpdDataObjectType_MsMsChromatogram")]
        MsMsChromatogram = 0x0008,
        /// <summary>
        /// MFE chromatogram.
        /// </summary>
        [DisplayTextResource("CpdDataObjectType_MFECpdChromatogram")]
        MFECpdChromatogram = 0x0010,
        /// <summary>
        /// MFE spectrum.
        /// </summary>
        [DisplayTextResource("CpdDataObjectType_MFESpectrum")]
        MFESpectrum = 0x0020,
        /// <summary>
        /// Deconvolution spectrum.
        /// </summary>
        [DisplayTextResource("CpdDataObjectType_ChromDeconvSpectrum")]
        ChromDeconvSpectrum = 0x0040,
        /// <summary>
        /// Deconvolution chromatogram.
        /// </summary>
        [DisplayTextResource("CpdDataObjectType_ChromDeconvCpdChromatogram")]
        ChromDeconvCpdChromatogram = 0x0080,
        /// <summary>
        /// MSMS spectrum per CE.
        /// </summary>
        [DisplayTextResource("CpdDataObjectType_MsMsSpectrumPerCE")]
        MsMsSpectrumPerCE = 0x0100,
        /// <summary>
        /// Clean MSMS spectrum.
        /// </summary>
        [DisplayTextResource("CpdDataObjectType_CleanedSpectrum")]
        CleanedSpectrum = 0x0200,
        /// <summary>
        /// Average MSMS spectrum.
        /// </summary>
        [DisplayTextResource("CpdDataObjectType_AvgMsMsSpectrum")]
        AvgMsMsSpectrum = 0x0400,
        /// <summary>
        /// TOF mass spectrum.
        /// </summary>
        [DisplayTextResource("CpdDataObjectType_TofMassSpectrum")]
        TofMassSpectrum = 0x00800,
        /// <summary>
        /// HighEnergy spectrum.
        /// </summary>
        [DisplayTextResource("CpdDataObjectType_HighEnergySpectrum")]
        HighEnergySpectrum = 0x01000,
        /// <summary>
        /// Fragment Ion chromatogram.
        /// </summary>
        [DisplayTextResource("CpdDataObjectType_FragmentIonChromatogram")]
        FragmentIonChromatogram = 0x2000,
        /// <summary>
        /// Cleaned HighEnery spectrum.
        /// </summary>
        [DisplayTextResource("CpdDataObjectType_CleanedHighEnergySpectrum")]
        CleanedHighEnergySpectrum = 0x4000,
    }
}
