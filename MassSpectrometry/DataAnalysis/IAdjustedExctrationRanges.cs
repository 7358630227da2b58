/*
 * Exposes adjusted ranges per integer item id, the ids that have them, and an IsUndoAdjustment
 * flag.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IAdjustedExctrationRanges
    {
        RangeCollection GetAdjustedRanges(int itemId);
        int[] GetItemIds();
        bool HasAdjustedRanges(int itemId);
        bool IsUndoAdjustment { get; }
    }
}
