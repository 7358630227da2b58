/*
 * Builds or updates a calibration from arrays of times and masses.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface ITofCalibrator
    {
        void Calibrate( double[] times, double[] masses );

        void Recalibrate(double[] times, double[] masses);
    }
}
