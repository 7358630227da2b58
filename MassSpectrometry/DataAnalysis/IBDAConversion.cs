/*
 * Converts in both directions between the program's parameter sets, spectra and chromatograms and
 * the IBDA filter, parameter and data types.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IBDAConversion
    {
        IBDASpecFilter ToBdaSpecFilter(IPSetExtractSpectrum psetSpectrum);

        IBDAPeakSpecFilter ToBdaPeakSpecFilter(IPSetPeakSpectrumExtraction psetApse, 
            SpecType specType, MSLevel msLevel);

        /// <summary>
        /// Builds peak-spectrum parameters from parameter sets, a source chromatogram and
        /// background spectra; peakIndex chooses the peak.
        /// </summary>
        IBDAPeakSpectrumParameters ToBdaPeakSpectrumParameters(IPSetPeakSpectrumExtraction psetApse, 
            IPSetExtractSpectrum psetSpectrum,
            IChromatogram sourceChromatogram, ISpectrum[] backgroundSpectrum, 
            int peakIndex);

        /// <summary>
        /// Builds the same result from IBDA filters, chromatogram data and a chromatogram peak
        /// list.
        /// </summary>
        IBDAPeakSpectrumParameters ToBdaPeakSpectrumParameters(IBDAPeakSpecFilter peakSpecFilter,
            IBDASpecFilter specFilter, IBDAChromData chromData, 
            ILwChromPeakList chromPeakList, int peakIndex);

        ISpectrum FromBdaSpecData( IBDASpecData specData );

        IBDAChromFilter ToBdaChromFilter( IPSetExtractChrom psetChrom );

        IChromatogram FromBdaChromData( IBDAChromData chromData );
    }
}
