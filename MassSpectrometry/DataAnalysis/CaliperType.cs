
namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Defines possible types of caliper to show how delta mass between Y values.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum CaliperType
    {
        /// <summary>
        /// Shows simple delta mass between Y values.
        /// </summary>
        [DisplayTextResource("CaliperType_DeltaMass")]
        DeltaMass = 0,

        /// <summary>
        /// Shows best amino acid residue composition  between Y values.
        /// </summary>
        [DisplayTextResource("CaliperType_AminoAcid")]
        AminoAcid = 1,

        /// <summary>
        /// Shows best modification between Y values.
        /// </summary>
        [DisplayTextResource("CaliperType_Modification")]
        Modification = 2
    }
}
