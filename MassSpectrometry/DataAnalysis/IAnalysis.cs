/*
 * Exposes an analysis's name, its file path and the data access object behind it.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IAnalysis
    {
        string Name { get; }
        string FilePath { get; }
        IDataAccess DataAccess { get; }
    }
}
