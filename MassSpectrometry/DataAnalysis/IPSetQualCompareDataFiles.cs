/*
 * Parameter set naming one reference file plus lists of sample files and opened files for a file
 * comparison.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetQualCompareDataFiles : IParameterSet
    {
        string ReferenceFile { get; set; }
        ICoreList<string> SampleFiles { get; set; }
		ICoreList<string> OpenedFiles { get; set; }
		new IPSetQualCompareDataFiles Clone();
        new bool Equals(IPSetQualCompareDataFiles other);
    }
}
