/*
 * Looks up sample data as DataSets, either by category or by internal name prefix, and single
 * values by internal name.
 */
using System.Data;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface ISample
    {
        DataSet GetSampleData(SampleCategory category);
        string GetSampleValue(string internalName);
        DataSet GetSampleData(string internalNamePrefix);
    }
}
