/*
 * Contract for adding chromatogram abundances keyed by cycle number, by index range or single
 * point.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes
{
    public interface IChromDataBuffer
    {
        void AddChromDataSegment(float[] abundances, int[] cycleNumbers, int startIndex, int endIndex);
        void AddDataPoint(float abundance, int cycleNumber);
    }
}
