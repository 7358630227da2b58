namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IReadSpectra
    {
        /// <summary>
        /// Gets MS or MSMS spectra associated with a chromatogram for a Data File.
        /// </summary>
        /// <param name="spectrumRequest"></param>
        /// <returns></returns>
        ISpectrum[] ReadSpectrum(IPSetExtractSpectrum spectrumRequest);

        /// <summary>
        /// Gets an Peak Spectrum derived from a chromatogram for a Data File.
        /// This is new 3.9 functionality which does is not supported by the Instrument Vendor
        /// interfaces, even on compounds results.
        /// </summary>
        /// <remarks>
        /// <para>
        /// - A peak spectrum can be created from non-overlapping peaks only.
        /// </para>
        /// <para>
        /// - Peak Spectrum extraction is done by identifying peak boundaries
        /// from the 'Total Current Chromatogram'. Then an extracted-ion spectrum
        /// is generated within the peak boundaries for the peak ID.
        /// The same peak ID used on a selected parent ion chromatogram
        /// normally provides more precise peak boundaries
        /// than the default TIC peaks extraction.
        /// </para>
        /// <para>
        /// - A peak spectrum, like an extracted ion spectrum, will normally contain
        /// the peak co-eluters included, not just a precisely centered consensus
        /// peak spectrum.
        /// </para>
        /// </remarks>
        /// <param name="apseParameters">MSMS only - parameters for a package region</param>
        /// <param name="specRequest">Parameters for extracted spectrum(s)</param>
        /// <param name="sourceChromatogram">Parent ion chromatogram from which to extract a spectrum</param>
        /// <param name="peakNumber">
        /// The peak number in the TIC chromatogram to use as the scan range
        /// for spectrum extraction.
        /// </param>
        /// <returns>Collection of spectral objects only.</returns>
        ISpectrum[] ReadSpectrum(IPSetPeakSpectrumExtraction apseParameters, IPSetExtractSpectrum specRequest, IChromatogram sourceChromatogram, ISpectrum[] backgroundSpectrum, long peakNumber);

        /// <summary>
        /// Gets specific mass spectrum or spectra from a data file.
        /// </summary>
        /// <param name="specType">The scan type of the spectra being requested</param>
        /// <param name="scanIDArray">The file scan numbers to use to retrive the spectra. All spectra
        /// are assumed to be of the type specified in the previous parameter.</param>
        /// <returns>Spectrum object containing the spectrum or an array of spectrum objects. 
        /// Any object which was not able to be retrieved for whatever reason is returned
        /// with an ID == MFSConstants.INVALID_SPEC_ID.</returns>
        ISpectrum[] ReadSpectrum(SpecType specType, int[] scanIDArray);

        /// <summary>
        /// Read collection of spectra (usually background spectra).
        /// </summary>
        ISpectrum[] ReadSpectrum(IPSetExtractSpectrum spectrumRequest, ISpectrum[] backgroundSpecArrayToSubtract);
        /// <summary>
        /// Reads one spectrum by row index; bMassUnits picks mass or raw X units.
        /// </summary>
        ISpectrum ReadSpectrum(int rowIndex, bool bMassUnits);

        /// <summary>
        /// Gets specific mass spectrum or spectra from a data file.
        /// </summary>
        /// <param name="specType">The scan type of the spectra being requested</param>
        ISpectrum[] ReadSpectrum(SpecType specType, int[] scanIDArray, DesiredMSStorageType desiredStorageMode);
        /// <summary>
        /// As above, and also takes the storage form to read.
        /// </summary>
        ISpectrum ReadSpectrum(int rowIndex, bool bMassUnits, DesiredMSStorageType desiredStorageMode);

	    /// <summary>
	    /// Reading MSPeak based spectra, which do not have chromatograms
	    /// </summary>
	    ISpectrum[] ReadSpectrum(IPSetExtractSpectrum specRequest, IPSetPeakSpectrumExtraction apseParameters,
                                 IPSetPeakID peakIDParam);
        
        /// <summary>
        /// Reading MSPeak based spectra from segments, which do not have chromatograms
        /// </summary>
        /// <remarks>
        /// If startEndTimeRanges is null, all segments are read. Otherwise,
        /// only the specified segments are read.
        /// </remarks>
        ISpectrum[] ReadSpectrum(IPSetExtractSpectrum specRequest, IPSetPeakSpectrumExtraction apseParameters,
                                 IPSetPeakID peakIDParam, IPSetRangeCollection startEndTimeRanges);
    }
}
