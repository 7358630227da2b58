using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Settings for finding compounds in targeted MS/MS data.
    /// </summary>
    public interface IPSetFindCpdsTargetedMsMs : IParameterSet
    {
        bool LimitCompounds { get; set; }
        /// <summary>
        /// Read together with LimitCompounds.
        /// </summary>
        long MaxCompounds { get; set; }
        bool ExtractMsMsChromatogram { get; set; }
        bool ExtractMsMsSpectrum { get; set; }
        bool ExtractMsSpectrum { get; set; }
        /// <summary>
        /// The widest chromatographic peak that is accepted.
        /// </summary>
        double MaximumChromPeakWidth { get; set; }
        /// <summary>
        /// When set, a separate MS/MS spectrum is extracted for each collision energy.
        /// </summary>
        bool ExtractMsMsSpectrumPerCE { get; set; }
        bool GenerateLibrarySpectra { get; set; }


        /// <summary>
        /// Creates a new <see cref="IPSetFindCpdsTargetedMsMs"/> object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new <see cref="IPSetFindCpdsTargetedMsMs"/> object that is a copy of this instance.</returns>
        IPSetFindCpdsTargetedMsMs Clone();
        /// <summary>
        /// Compares the targeted MS/MS settings by value.
        /// </summary>
        bool Equals(IPSetFindCpdsTargetedMsMs other);
    }
}
