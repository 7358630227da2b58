/*
 * Parameter set holding a polarity and calibration steps that are added by appending and counted
 * through StepCount.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetTofCalibration: IParameterSet
    {
        IonPolarity IonPolarity { get; set; }
        int StepCount { get; }
        void AppendStep(IPSetTofCalStep step);
        new bool Equals(IPSetTofCalibration other);
        new IPSetTofCalibration Clone();
    }
}
