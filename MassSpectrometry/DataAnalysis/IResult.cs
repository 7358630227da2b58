/*
 * Describes a result that syncs or clears its attributes on a compound and reports whether it
 * holds an ID result.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IResult
    {
        void SynchronizeCompoundResultAttributes(ICompound cpd);
        void ClearCompoundResultAttributes(ICompound cpd);
        bool ContainIDResult();
    }
}
