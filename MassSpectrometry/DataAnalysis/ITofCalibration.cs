/*
 * Converts times to masses and masses to times under a supplied calibration parameter set, either
 * one value or a whole array at a time.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface ITofCalibration
    {
        double TimeToMass(IPSetTofCalibration calibration, double time);

        double MassToTime(IPSetTofCalibration calibration, double mass);

        double[] TimeToMass(IPSetTofCalibration calibration, double[] times);

        double[] MassToTime(IPSetTofCalibration calibration, double[] masses);
    }
}
