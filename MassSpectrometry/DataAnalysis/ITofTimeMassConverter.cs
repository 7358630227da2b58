/*
 * Converts times to masses and back, singly or by array. Unlike ITofCalibration, it takes no
 * calibration argument.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface ITofTimeMassConverter
    {
        double TimeToMass(double mass);
        double MassToTime(double time);
        double[] TimesToMasses(double[] times);
        double[] MassesToTimes(double[] masses);
    }
}
