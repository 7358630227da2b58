/*
 * Declares the enumerations whose members are shown as localized text. Every enum here carries an
 * assembly-level attribute naming the resource base, and every member carries its own resource
 * key. Together these pair each value with a display string. Members take implicit numbers in
 * declaration order, so inserting or reordering members changes the number behind each existing
 * name.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// The resource base named here must contain every key listed on this enum's members, or those
    /// values have no text to show.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum AnalysisMethodLoadOptions
    {
        [DisplayTextResource("AnalysisMethodLoadOptions_LoadFromWorklist")]
        LoadFromWorklist,
        [DisplayTextResource("AnalysisMethodLoadOptions_LoadFromResults")]
        LoadFromResults,
        [DisplayTextResource("AnalysisMethodLoadOptions_UseCurrentlyLoaded")]
        UseCurrentlyLoaded
    }

    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum AreaSumSliceType
    {
        [DisplayTextResource("AreaSumSliceType_Start")]
        Start,
        [DisplayTextResource("AreaSumSliceType_StartUseNegativeArea")]
        StartUseNegativeArea,
        [DisplayTextResource("AreaSumSliceType_End")]
        End
    }

    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum AlgorithmType
    {
        [DisplayTextResource("AlgorithmType_Integration")]
        Integration,
        [DisplayTextResource("AlgorithmType_FindCompounds")]
        FindCompounds,
        [DisplayTextResource("AlgorithmType_Masslist")]
        Masslist,
        [DisplayTextResource("AlgorithmType_FindByFormula")]
        FindByFormula,
        [DisplayTextResource("AlgorithmType_UserSpecified")]
        UserSpecified
    }

    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum AnnotationType
    {
        [DisplayTextResource("AnnotationType_Anchored")]
        Anchored,
        [DisplayTextResource("AnnotationType_Floating")]
        Floating,
        /// <summary>
        /// This member uses the shared key "Unspecified" rather than an enum-prefixed key like its
        /// neighbours.
        /// </summary>
        [DisplayTextResource("Unspecified")]
        Unspecified
    }

    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum AnnotationCategory
    {
        [DisplayTextResource("AnnotationCategory_Text")]
        Text,
        [DisplayTextResource("AnnotationCategory_Image")]
        Image,
        [DisplayTextResource("AnnotationCategory_Caliper")]
        Caliper
    }

    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum AnnotationSymbol
    {
        [DisplayTextResource("AnnotationSymbol_Diamond")]
        Diamond,
        [DisplayTextResource("AnnotationSymbol_Circle")]
        Circle,
        [DisplayTextResource("AnnotationSymbol_TriangleUp")]
        TriangleUp,
        [DisplayTextResource("AnnotationSymbol_TriangleDown")]
        TriangleDown,
        [DisplayTextResource("AnnotationSymbol_Rectangle")]
        Rectangle,
        [DisplayTextResource("AnnotationSymbol_Gaussian")]
        Gaussian
    }

    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum BLPickFromRangeType
    {
        /// <summary>
        /// Clear is pinned to 0 and the rest follow in order: Left is 1, Right is 2, Range1 is 3
        /// and Range9 is 11.
        /// </summary>
        [DisplayTextResource("BLPickFromRangeType_Clear")]
        Clear = 0,
        [DisplayTextResource("BLPickFromRangeType_Left")]
        Left,
        [DisplayTextResource("BLPickFromRangeType_Right")]
        Right,
        [DisplayTextResource("BLPickFromRangeType_Range1")]
        Range1,
        [DisplayTextResource("BLPickFromRangeType_Range2")]
        Range2,
        [DisplayTextResource("BLPickFromRangeType_Range3")]
        Range3,
        [DisplayTextResource("BLPickFromRangeType_Range4")]
        Range4,
        [DisplayTextResource("BLPickFromRangeType_Range5")]
        Range5,
        [DisplayTextResource("BLPickFromRangeType_Range6")]
        Range6,
        [DisplayTextResource("BLPickFromRangeType_Range7")]
        Range7,
        [DisplayTextResource("BLPickFromRangeType_Range8")]
        Range8,
        [DisplayTextResource("BLPickFromRangeType_Range9")]
        Range9,
    }
}
