/*
 * Works out noise and signal-to-noise for data, using a signal-to-noise parameter set. Callers
 * pick an overload by what they have: plain data, data with a peak finder and its parameters, or a
 * single chromatogram peak with its chromatogram. CalculateNoise and CalculateSignalToNoise are
 * separate calls on the same data and parameter set. Every method returns void, so nothing comes
 * back through a return value.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface ISignalToNoise
    {
        // ********************************************************************************
        // CalculateNoise
        // ********************************************************************************
        void CalculateNoise(IFXData data, IPSetSignalToNoise snrParameters);

        // ********************************************************************************
        // CalculateSignalToNoise
        // ********************************************************************************
        void CalculateSignalToNoise(IFXData data, IPSetSignalToNoise snrParameters);

        // ********************************************************************************
        // CalculateSignalToNoise
        // ********************************************************************************
        void CalculateSignalToNoise(IFXData data, IPSetSignalToNoise snrParameters, IFindPeaks peakFinder, IFindPeaksParameters peakFindParameters);

        // ********************************************************************************
        // CalculateSignalToNoise
        // ********************************************************************************
        void CalculateSignalToNoise(IChromPeak signalPeak, IChromatogram data, IPSetSignalToNoise snrParameters);
    }
}
