/*
 * Declares two callback signatures over a feature configuration and a parameter set, each
 * returning bool.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public delegate bool AppFeatureConfigInitializeDelegate(IAppFeatureConfig featureConfig, IParameterSet pset);
    public delegate bool AppFeatureConfigChangeDelegate(IAppFeatureConfig featureConfig, IParameterSet pset);
}
