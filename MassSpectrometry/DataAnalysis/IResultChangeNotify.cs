/*
 * Receives a callback when a result changes, with a flag saying whether it was added.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IResultChangeNotify
    {
        void ResultChanged(IResult changedResult, bool wasAdded);
    }
}
