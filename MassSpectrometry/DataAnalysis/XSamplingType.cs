namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// How the x values of an x-y data set are sampled.
    /// </summary>
    public enum XSamplingType
    {
        Unspecified,
        Continuous,
        Stepped,
        SparseStepped,
        Discontinuous,
        BoundedRegions,
        Irregular
    }
}
