namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Chromatographic signal integrator.
    /// </summary>
    public interface ILwIntegrator
    {
        /// <summary>
        /// Returns true iff the algorithm supports manually integrated peaks
        /// </summary>
        bool SupportsManualIntegration
        {
            // Check this before calling ManualPeak; integrators may not support it.
            get;
        }//SupportsManualIntegration

        /// <summary>
        /// Finds peaks in a chromatographic peak.
        /// </summary>
        /// <param name="parameters">Its concrete type must be one of allowable types recognized by the integrator.</param>
        /// <param name="chromatogram">Chromatogram to be integrated.</param>
        /// <returns>A list of all peaks found.</returns>
        ILwChromPeakList FindChromPeaks(IFindPeaksParameters parameters, ILwXyData chromatogram);//FindChromPeaks 

        /// <summary>
        /// An interface for manually integrating a peak with the specified integrator.
        /// This method is not guaranteed to be supported by any given integrator.
        /// Use the SupportsManualIntegration flag to determine if this function is supported.
        /// </summary>
        /// <param name="chromatogram">Chromatogram to be integrated.</param>
        /// <param name="parameters">Integration parameters.</param>
        /// <param name="base1X">X value of the leading baseline point.</param>
        /// <param name="base2X">X value of the trailing baseline point.</param>
        /// <param name="base1Y">Y value of the leading baseline point.</param>
        /// <param name="base2Y">Y value of the trailing baseline point.</param>
        /// <param name="peakList">Peak list.</param>
        /// <returns>The manually integrated peak.</returns>
        ILwChromPeak ManualPeak(ILwXyData chromatogram, IFindPeaksParameters parameters, double base1X, double base2X,
            double base1Y, double base2Y, ref ILwChromPeakList peakList);

    }//end of interface ILwIntegrator

}//end of namespace
