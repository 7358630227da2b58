/*
 * Parameter set choosing the desired MS storage type for extraction and, separately, for
 * chromatogram extraction.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetStoredDataOptions : IParameterSet
    {
        DesiredMSStorageType ExtractionMode { get; set; }
        DesiredMSStorageType ChromExtractionMode { get; set; }
        new IPSetStoredDataOptions Clone();
        new bool Equals(IPSetStoredDataOptions other);
    }
}
