/*
 * Assigns charge states to a peak list using a charge-state parameter set.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IAssignChargeStates
    {
        void AssignChargeStates( IPSetChargeStateAssignment parameters, IPeakList peakList );
    }
}
