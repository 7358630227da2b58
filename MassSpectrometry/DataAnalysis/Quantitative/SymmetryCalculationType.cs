namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using Resources = Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources;

    /// <summary>
    /// UnitedStatesPharmacopoeia, Japanese or European Symmetry calculation
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
    public enum SymmetryCalculationType
    {
        /// <summary>
        /// Uses the QC measurement algorithm described in the United States Pharmacopoeia 36 (USP36)
        /// <list type="bullet">
        /// <item>
        /// <description>
        /// USP 36: Analytical data - Interpretation and treatment: &lt;1225&gt; Validation of compendial methods
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// USP 36: Analytical data - Interpretation and treatment: &lt;621&gt; Chromatography
        /// </description>
        /// </item>
        /// </list>
        /// </summary>
        [DisplayTextResourceAttribute("SymmetryCalculationType_UnitedStatesPharmacopoeia")]
        UnitedStatesPharmacopoeia,

        /// <summary>
        /// Uses the QC measurement algorithm described in the Japanese Pharmacopoeia 15 (JP-15)
        /// <list type="bullet">
        /// <item>
        /// <description>
        /// JP-15: General Information: Method Validation 
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// JP-15: General Information: Chromatography 
        /// </description>
        /// </item>
        /// </list>
        /// </summary>
        [DisplayTextResourceAttribute("SymmetryCalculationType_JapanesePharmacopoeia")]
        JapanesePharmacopoeia,

        /// <summary>
        /// Uses the QC measurement algorithm described in the European Pharmacopoeia 8.4 (EP-8.4)
        /// <list type="bullet">
        /// <item>
        /// <description>
        /// EP-8.4: General Text: Validation of Analytical Methods 
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// EP-8.4: General Text: Chromatography
        /// </description>
        /// </item>
        /// </list>
        /// </summary>
        [DisplayTextResourceAttribute("SymmetryCalculationType_EuropeanPharmacopoeia")]
        EuropeanPharmacopoeia
    }
}
