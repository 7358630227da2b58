/*
 * Reads chromatograms from extraction parameters, with an overload that also takes exclusion mass
 * parameters.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IReadChromatogram
    {
		IChromatogram[] ReadChromatogram(IPSetExtractChrom extractParamSet);
        IChromatogram[] ReadChromatogram(IPSetExtractChrom extractParamSet, IPSetExcludeMass excludeParamSet);
    }
}
