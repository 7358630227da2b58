/*
 * Contract for an object that takes a delay time change from oldDelay to newDelay.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IAdjustDelayTime
    {
        void AdjustDelayTime(double oldDelay, double newDelay);
    }
}
