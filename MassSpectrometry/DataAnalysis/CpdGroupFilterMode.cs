using System.Linq;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Options for group filter modes.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum CpdGroupFilterMode
    {
        /// <summary>
        /// Don't want a position to be tagged in the group yet
        /// </summary>
        [DisplayTextResource("CpdGroupFilterMode_Unspecified")]
        Unspecified = 0,

        /// <summary>
        /// Default behavior. Means filter on ALL sample groups as ONE bioreplicate, makes sense for compounds to be one bio replicate from the sample group
        /// Not for compounds...but maybe for other list objects
        /// </summary>
        [DisplayTextResource("CpdGroupFilterMode_AllSamples")]
        AllSamples = 1,

        /// <summary>
        /// will make it such that sample group is one bioreplicate. 
        /// </summary>
        [DisplayTextResource("CpdGroupFilterMode_SamplesInOneGroup")]
        SamplesInOneGroup = 2,

        /// <summary>
        /// For filtering on comp freq (statistical filter Comp Freq)
        /// After comp freq attribute is added we will filter on each sample set group based on comp freq. 
        /// OR relationship between each sample group
        /// </summary>
        [DisplayTextResource("CpdGroupFilterMode_SamplesInEachGroup")]
        SamplesInEachGroup = 3,
    }
}
