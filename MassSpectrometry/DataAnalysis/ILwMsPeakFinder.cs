namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// MS peak finder interface.
    /// </summary>
    public interface ILwMsPeakFinder
    {
        #region public interface

        /// <summary>
        /// Finds MS peaks from XY data.
        /// </summary>
        /// <param name="parameters">Must be of type PSetPeakFinderTof.</param>
        /// <param name="msSpectrum">Spectrum to find peaks in.</param>
        /// <returns>Peak list.</returns>
        ILwMsPeakList FindMsPeaks(IFindPeaksParameters parameters, ILwXyData msSpectrum);        

        #endregion public interface
    }
}
