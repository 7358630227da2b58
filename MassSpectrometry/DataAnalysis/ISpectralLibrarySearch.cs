/*
 * Runs a spectral library search from a compound, a spectrum and search settings, and returns one
 * result.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface ISpectralLibrarySearch
    {
        ISpectralLibrarySearchResult Search(
            ICompound compound,
            ISpectrum spectrum,
            ILibrarySearchSettings searchSettings);
    }
}
