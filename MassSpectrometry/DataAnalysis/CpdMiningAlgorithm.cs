using System;
using System.Linq;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Identifies the mining algorithm that discovered/extracted a compound's
    /// spectra/chromatograms.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum CpdMiningAlgorithm
    {
        /// <summary>
        /// A default algorithm not otherwise specified, or some other algorithm not listed here.
        /// </summary>
        [DisplayTextResource("CpdMiningAlgorithm_Unspecified")]
        Unspecified = 0,

        /// <summary>
        /// Generically, like CLMFE
        /// </summary>
        [DisplayTextResource("CpdMiningAlgorithm_FindByMolecularFeature")]
        FindByMolecularFeature = 1,

        /// <summary>
        /// Traditional compound extraction
        /// </summary>
        [DisplayTextResource("CpdMiningAlgorithm_FindByFormula")]
        FindByFormula = 2,

        /// <summary>
        /// MSMS Survey An MSMS extraction algorithm where we don't know prior the lists of precursors we will extract.
        /// </summary>
        [DisplayTextResource("CpdMiningAlgorithm_FindByAutoMsMs")]
        FindByAutoMsMs = 3,

        /// <summary>
        /// MSMS Targeted An MSMS extraction algorithm where we have already generated a list of precursors from a prior step.
        /// </summary>
        [DisplayTextResource("CpdMiningAlgorithm_FindByTargetedMsMs")]
        FindByTargetedMsMs = 4,

        /// <summary>
        /// Used for protein deconvolution (not yet used in B.04.00)
        /// </summary>
        [DisplayTextResource("CpdMiningAlgorithm_ProteinDeconvolution")]
        ProteinDeconvolution = 5,

        /// <summary>
        /// ALL IONS FRAG algorithm
        /// </summary>
        [DisplayTextResource("CpdMiningAlgorithm_FindByInfusionMolecularFeature")]
        FindByInfusionMolecularFeature = 6,

        /// <summary>
        /// Protein MFE-just for identification in B.05.00
        /// </summary>
        [DisplayTextResource("CpdMiningAlgorithm_FindByProteinMolecularFeature")]
        FindByProteinMolecularFeature = 7,

        /// <summary>
        /// GC Algorithm
        /// </summary>
        [DisplayTextResource("CpdMiningAlgorithm_FindByAMDIS")]
        FindByAMDIS = 8,

        /// <summary>
        /// Manual algorithm
        /// </summary>
        [DisplayTextResource("CpdMiningAlgorithm_FindByManualSelection")]
        FindByManualSelection = 9,

        /// <summary>
        /// MRM algorithm
        /// </summary>
        [DisplayTextResource("CpdMiningAlgorithm_FindByMRM")]
        FindByMRM = 10,

        /// <summary>
        /// Max Entropy algorithm. As of B.07.00, no longer supported.
        /// </summary>
        [DisplayTextResource("CpdMiningAlgorithm_FindByMaxEntropy")]
        FindByMaxEntropy = 11,

        /// <summary>
        /// Points were added via Calibrant Integration dialog.
        /// </summary>
        [DisplayTextResource("CpdMiningAlgorithm_FindByIntegration")]
        FindByIntegration = 12,

        /// <summary>
        /// Manual selection from MS or MSMS spectrum.
        /// </summary>
        [DisplayTextResource("CpdMiningAlgorithm_FindBySpectrum")]
        FindBySpectrum = 13,
    }
}
