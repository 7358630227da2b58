/*
 * Holds two integer maximum limits, one for proteins and one for protein digests.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPredictedModificationMaxLimit
    {
        int ProteinMaxLimit { get; set; }
        int ProteinDigestMaxLimit { get; set; }
    }
}
