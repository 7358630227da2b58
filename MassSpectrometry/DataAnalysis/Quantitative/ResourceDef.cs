namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Holder for defining a class for resource definitions
    /// </summary>
    class ResourceDef
    {
        /// <summary>
        /// Resource definitionfor retrieving resource files
        /// </summary>
        internal const string ResourceName = "Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources";
    }
}
