/*
 * Returns localized display strings: each static property fetches one entry from ResourceManager
 * for resourceCulture, using a key literal spelled like the property name. Nothing is cached here,
 * so every read repeats the lookup against the resource sets present at that moment. GetString
 * falls back from the requested culture to its parents and then to the neutral resources, and it
 * returns null when no set holds the key. When resourceCulture is null, it uses the current UI
 * culture. Names share a group prefix joined by an underscore, and every member is a separate
 * entry that can be translated on its own.
 */
namespace Agilent.MassSpectrometry.DataAnalysis {
    internal partial class Resources {
        
        /// <summary>
        /// The key literal, not the property name, decides the lookup, and the match is
        /// case-sensitive. This all-capital OFF suffix must therefore match the resource entry
        /// exactly, or the getter returns null.
        /// </summary>
        internal static string ShoulderModeType_OFF {
            get {
                return ResourceManager.GetString("ShoulderModeType_OFF", resourceCulture);
            }
        }
        
        internal static string ShoulderModeType_Tangential {
            get {
                return ResourceManager.GetString("ShoulderModeType_Tangential", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three expansion-mode texts split into m/z and ppm forms. Each reads its own key, so
        /// the asymmetric and symmetric cases can be worded differently without touching code.
        /// </summary>
        internal static string SingleMzExpansionMode_AsymmetricMz {
            get {
                return ResourceManager.GetString("SingleMzExpansionMode_AsymmetricMz", resourceCulture);
            }
        }
        
        internal static string SingleMzExpansionMode_SymmetricMz {
            get {
                return ResourceManager.GetString("SingleMzExpansionMode_SymmetricMz", resourceCulture);
            }
        }
        
        internal static string SingleMzExpansionMode_SymmetricPpm {
            get {
                return ResourceManager.GetString("SingleMzExpansionMode_SymmetricPpm", resourceCulture);
            }
        }
        
        /// <summary>
        /// Entries here are sorted by name, ignoring case. The order has no effect on lookup, so a
        /// position carries no meaning and new entries could go anywhere.
        /// </summary>
        internal static string SingletWidthType_Automatic {
            get {
                return ResourceManager.GetString("SingletWidthType_Automatic", resourceCulture);
            }
        }
        
        internal static string SingletWidthType_Default {
            get {
                return ResourceManager.GetString("SingletWidthType_Default", resourceCulture);
            }
        }
        
        internal static string SingletWidthType_Specified {
            get {
                return ResourceManager.GetString("SingletWidthType_Specified", resourceCulture);
            }
        }
        
        internal static string SingletWidthType_Unspecified {
            get {
                return ResourceManager.GetString("SingletWidthType_Unspecified", resourceCulture);
            }
        }
        
        /// <summary>
        /// The QuadraticCubicSG and QuarticQuinticSG keys differ only in their middle words. A typo
        /// in either literal yields null, not an exception.
        /// </summary>
        internal static string SmoothingFunctionType_Gaussian {
            get {
                return ResourceManager.GetString("SmoothingFunctionType_Gaussian", resourceCulture);
            }
        }
        
        internal static string SmoothingFunctionType_QuadraticCubicSG {
            get {
                return ResourceManager.GetString("SmoothingFunctionType_QuadraticCubicSG", resourceCulture);
            }
        }
        
        internal static string SmoothingFunctionType_QuarticQuinticSG {
            get {
                return ResourceManager.GetString("SmoothingFunctionType_QuarticQuinticSG", resourceCulture);
            }
        }
        
        /// <summary>
        /// SortDirection has just two entries. A culture missing one of them falls back to the
        /// parent or neutral text for that key alone, so the two labels can end up in different
        /// languages.
        /// </summary>
        internal static string SortDirection_Ascending {
            get {
                return ResourceManager.GetString("SortDirection_Ascending", resourceCulture);
            }
        }
        
        internal static string SortDirection_Descending {
            get {
                return ResourceManager.GetString("SortDirection_Descending", resourceCulture);
            }
        }
        
        /// <summary>
        /// The eight species texts run from Adduct to Unknown. NeutralLoss and RadicalNmer are
        /// whole keys, not built by joining Neutral, Radical or Nmer, so each needs its own
        /// resource entry.
        /// </summary>
        internal static string SpeciesType_Adduct {
            get {
                return ResourceManager.GetString("SpeciesType_Adduct", resourceCulture);
            }
        }
        
        internal static string SpeciesType_Deduct {
            get {
                return ResourceManager.GetString("SpeciesType_Deduct", resourceCulture);
            }
        }
        
        internal static string SpeciesType_Neutral {
            get {
                return ResourceManager.GetString("SpeciesType_Neutral", resourceCulture);
            }
        }
        
        internal static string SpeciesType_NeutralLoss {
            get {
                return ResourceManager.GetString("SpeciesType_NeutralLoss", resourceCulture);
            }
        }
        
        internal static string SpeciesType_Nmer {
            get {
                return ResourceManager.GetString("SpeciesType_Nmer", resourceCulture);
            }
        }
        
        internal static string SpeciesType_Radical {
            get {
                return ResourceManager.GetString("SpeciesType_Radical", resourceCulture);
            }
        }
        
        internal static string SpeciesType_RadicalNmer {
            get {
                return ResourceManager.GetString("SpeciesType_RadicalNmer", resourceCulture);
            }
        }
        
        internal static string SpeciesType_Unknown {
            get {
                return ResourceManager.GetString("SpeciesType_Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        /// The spectrum-extract keys come in triples such as AvgCE, AvgCE_A and AvgCE_D. The extra
        /// underscore segment is part of the literal, so each triple is three separate lookups with
        /// no shared text.
        /// </summary>
        internal static string SpectrumExtractDetails_AvgCE {
            get {
                return ResourceManager.GetString("SpectrumExtractDetails_AvgCE", resourceCulture);
            }
        }
        
        internal static string SpectrumExtractDetails_AvgCE_A {
            get {
                return ResourceManager.GetString("SpectrumExtractDetails_AvgCE_A", resourceCulture);
            }
        }
        
        internal static string SpectrumExtractDetails_AvgCE_D {
            get {
                return ResourceManager.GetString("SpectrumExtractDetails_AvgCE_D", resourceCulture);
            }
        }
        
        internal static string SpectrumExtractDetails_AvgFV {
            get {
                return ResourceManager.GetString("SpectrumExtractDetails_AvgFV", resourceCulture);
            }
        }
        
        internal static string SpectrumExtractDetails_AvgFV_A {
            get {
                return ResourceManager.GetString("SpectrumExtractDetails_AvgFV_A", resourceCulture);
            }
        }
        
        internal static string SpectrumExtractDetails_AvgFV_D {
            get {
                return ResourceManager.GetString("SpectrumExtractDetails_AvgFV_D", resourceCulture);
            }
        }
        
        /// <summary>
        /// Unlike the triples above, this key has no _A or _D variants.
        /// </summary>
        internal static string SpectrumExtractDetails_Unspecified {
            get {
                return ResourceManager.GetString("SpectrumExtractDetails_Unspecified", resourceCulture);
            }
        }
        
        /// <summary>
        /// Seven start/end flag texts follow, from Baseline to Valley. Each property returns the
        /// text for one name only; nothing here joins several of them into one label.
        /// </summary>
        internal static string StartEndFlags_Baseline {
            get {
                return ResourceManager.GetString("StartEndFlags_Baseline", resourceCulture);
            }
        }
        
        internal static string StartEndFlags_ForcedPeak {
            get {
                return ResourceManager.GetString("StartEndFlags_ForcedPeak", resourceCulture);
            }
        }
        
        internal static string StartEndFlags_Horizontal {
            get {
                return ResourceManager.GetString("StartEndFlags_Horizontal", resourceCulture);
            }
        }
        
        internal static string StartEndFlags_ManualPeak {
            get {
                return ResourceManager.GetString("StartEndFlags_ManualPeak", resourceCulture);
            }
        }
        
        internal static string StartEndFlags_NoFlags {
            get {
                return ResourceManager.GetString("StartEndFlags_NoFlags", resourceCulture);
            }
        }
        
        internal static string StartEndFlags_Penetration {
            get {
                return ResourceManager.GetString("StartEndFlags_Penetration", resourceCulture);
            }
        }
        
        internal static string StartEndFlags_Valley {
            get {
                return ResourceManager.GetString("StartEndFlags_Valley", resourceCulture);
            }
        }
        
        /// <summary>
        /// NewExponential and Exponential are separate keys, so a culture may translate one and let
        /// the other fall back.
        /// </summary>
        internal static string TangentSkimModeType_Exponential {
            get {
                return ResourceManager.GetString("TangentSkimModeType_Exponential", resourceCulture);
            }
        }
        
        internal static string TangentSkimModeType_NewExponential {
            get {
                return ResourceManager.GetString("TangentSkimModeType_NewExponential", resourceCulture);
            }
        }
        
        internal static string TangentSkimModeType_Standard {
            get {
                return ResourceManager.GetString("TangentSkimModeType_Standard", resourceCulture);
            }
        }
        
        internal static string TangentSkimModeType_Straight {
            get {
                return ResourceManager.GetString("TangentSkimModeType_Straight", resourceCulture);
            }
        }
        
        /// <summary>
        /// Error, Information, Pass and Warning are each read separately on every access. If
        /// resourceCulture changes between reads, the texts can come back in mixed languages.
        /// </summary>
        internal static string TgtFlagSeverity_Error {
            get {
                return ResourceManager.GetString("TgtFlagSeverity_Error", resourceCulture);
            }
        }
        
        internal static string TgtFlagSeverity_Information {
            get {
                return ResourceManager.GetString("TgtFlagSeverity_Information", resourceCulture);
            }
        }
        
        internal static string TgtFlagSeverity_Pass {
            get {
                return ResourceManager.GetString("TgtFlagSeverity_Pass", resourceCulture);
            }
        }
        
        internal static string TgtFlagSeverity_Warning {
            get {
                return ResourceManager.GetString("TgtFlagSeverity_Warning", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Absolute suffix also appears under YUnitType and UncertaintyType, but the prefix
        /// keeps each one a distinct key.
        /// </summary>
        internal static string ThresholdType_Absolute {
            get {
                return ResourceManager.GetString("ThresholdType_Absolute", resourceCulture);
            }
        }
        
        internal static string ThresholdType_Percent {
            get {
                return ResourceManager.GetString("ThresholdType_Percent", resourceCulture);
            }
        }
        
        /// <summary>
        /// LineAndLabel is a key of its own, not two looked-up parts combined.
        /// </summary>
        internal static string TimeSegmentAnnotation_Line {
            get {
                return ResourceManager.GetString("TimeSegmentAnnotation_Line", resourceCulture);
            }
        }
        
        internal static string TimeSegmentAnnotation_LineAndLabel {
            get {
                return ResourceManager.GetString("TimeSegmentAnnotation_LineAndLabel", resourceCulture);
            }
        }
        
        internal static string TimeSegmentAnnotation_None {
            get {
                return ResourceManager.GetString("TimeSegmentAnnotation_None", resourceCulture);
            }
        }
        
        /// <summary>
        /// These keys keep the exact mixed case of their literals, such as BackGroundIndicator with
        /// a capital G. A resource entry spelled Background would not be found, and the getter
        /// would return null.
        /// </summary>
        internal static string TitleElementType_BackGroundIndicator {
            get {
                return ResourceManager.GetString("TitleElementType_BackGroundIndicator", resourceCulture);
            }
        }
        
        internal static string TitleElementType_BasePeakAbundance {
            get {
                return ResourceManager.GetString("TitleElementType_BasePeakAbundance", resourceCulture);
            }
        }
        
        internal static string TitleElementType_ChromExtraction {
            get {
                return ResourceManager.GetString("TitleElementType_ChromExtraction", resourceCulture);
            }
        }
        
        internal static string TitleElementType_CompoundInfo {
            get {
                return ResourceManager.GetString("TitleElementType_CompoundInfo", resourceCulture);
            }
        }
        
        internal static string TitleElementType_DataFile {
            get {
                return ResourceManager.GetString("TitleElementType_DataFile", resourceCulture);
            }
        }
        
        internal static string TitleElementType_DeconvolutionIsotopeWidth {
            get {
                return ResourceManager.GetString("TitleElementType_DeconvolutionIsotopeWidth", resourceCulture);
            }
        }
        
        internal static string TitleElementType_DeviceName {
            get {
                return ResourceManager.GetString("TitleElementType_DeviceName", resourceCulture);
            }
        }
        
        internal static string TitleElementType_Fragmentation {
            get {
                return ResourceManager.GetString("TitleElementType_Fragmentation", resourceCulture);
            }
        }
        
        internal static string TitleElementType_FragmentorVoltage {
            get {
                return ResourceManager.GetString("TitleElementType_FragmentorVoltage", resourceCulture);
            }
        }
        
        /// <summary>
        /// GroupID ends in two capitals; because the match is case-sensitive, an entry named
        /// GroupId would not be found.
        /// </summary>
        internal static string TitleElementType_GroupID {
            get {
                return ResourceManager.GetString("TitleElementType_GroupID", resourceCulture);
            }
        }
        
        internal static string TitleElementType_IncludedScans {
            get {
                return ResourceManager.GetString("TitleElementType_IncludedScans", resourceCulture);
            }
        }
        
        internal static string TitleElementType_Ionization {
            get {
                return ResourceManager.GetString("TitleElementType_Ionization", resourceCulture);
            }
        }
        
        internal static string TitleElementType_ProcessingHistory {
            get {
                return ResourceManager.GetString("TitleElementType_ProcessingHistory", resourceCulture);
            }
        }
        
        internal static string TitleElementType_ScanTypes {
            get {
                return ResourceManager.GetString("TitleElementType_ScanTypes", resourceCulture);
            }
        }
        
        internal static string TitleElementType_SignalDescription {
            get {
                return ResourceManager.GetString("TitleElementType_SignalDescription", resourceCulture);
            }
        }
        
        internal static string TitleElementType_SignalName {
            get {
                return ResourceManager.GetString("TitleElementType_SignalName", resourceCulture);
            }
        }
        
        /// <summary>
        /// Transition has no counterpart under the TitleSubElementType prefix.
        /// </summary>
        internal static string TitleElementType_Transition {
            get {
                return ResourceManager.GetString("TitleElementType_Transition", resourceCulture);
            }
        }
        
        internal static string TitleElementType_UserText {
            get {
                return ResourceManager.GetString("TitleElementType_UserText", resourceCulture);
            }
        }
        
        /// <summary>
        /// TitleSubElementType reuses many TitleElementType suffixes, such as BackGroundIndicator
        /// and DataFile. Each prefix still forms a different key, so both entries must exist, and
        /// they may carry different wording.
        /// </summary>
        internal static string TitleSubElementType_BackGroundIndicator {
            get {
                return ResourceManager.GetString("TitleSubElementType_BackGroundIndicator", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_BasePeakAbundance {
            get {
                return ResourceManager.GetString("TitleSubElementType_BasePeakAbundance", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_ChargeState {
            get {
                return ResourceManager.GetString("TitleSubElementType_ChargeState", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_CompoundInfo {
            get {
                return ResourceManager.GetString("TitleSubElementType_CompoundInfo", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_ComputationType {
            get {
                return ResourceManager.GetString("TitleSubElementType_ComputationType", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_DataFile {
            get {
                return ResourceManager.GetString("TitleSubElementType_DataFile", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_DeconvolutionIsotopeWidth {
            get {
                return ResourceManager.GetString("TitleSubElementType_DeconvolutionIsotopeWidth", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_DeviceName {
            get {
                return ResourceManager.GetString("TitleSubElementType_DeviceName", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_Energy {
            get {
                return ResourceManager.GetString("TitleSubElementType_Energy", resourceCulture);
            }
        }
        
        /// <summary>
        /// FAIMS stays all-capital in the key, so the resource entry must be named
        /// TitleSubElementType_FAIMS exactly.
        /// </summary>
        internal static string TitleSubElementType_FAIMS {
            get {
                return ResourceManager.GetString("TitleSubElementType_FAIMS", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_FragmentationTechnique {
            get {
                return ResourceManager.GetString("TitleSubElementType_FragmentationTechnique", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_FragmentorVoltage {
            get {
                return ResourceManager.GetString("TitleSubElementType_FragmentorVoltage", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_GroupID {
            get {
                return ResourceManager.GetString("TitleSubElementType_GroupID", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_IonizationTechnique {
            get {
                return ResourceManager.GetString("TitleSubElementType_IonizationTechnique", resourceCulture);
            }
        }
        
        /// <summary>
        /// Overall, Polarity, Range, RTRange and ScanCount have no counterpart under
        /// TitleElementType; they exist only as sub-element texts.
        /// </summary>
        internal static string TitleSubElementType_Overall {
            get {
                return ResourceManager.GetString("TitleSubElementType_Overall", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_Polarity {
            get {
                return ResourceManager.GetString("TitleSubElementType_Polarity", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_ProcessingHistory {
            get {
                return ResourceManager.GetString("TitleSubElementType_ProcessingHistory", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_Range {
            get {
                return ResourceManager.GetString("TitleSubElementType_Range", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_RTRange {
            get {
                return ResourceManager.GetString("TitleSubElementType_RTRange", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_ScanCount {
            get {
                return ResourceManager.GetString("TitleSubElementType_ScanCount", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_ScanTypes {
            get {
                return ResourceManager.GetString("TitleSubElementType_ScanTypes", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_SignalDescription {
            get {
                return ResourceManager.GetString("TitleSubElementType_SignalDescription", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_SignalName {
            get {
                return ResourceManager.GetString("TitleSubElementType_SignalName", resourceCulture);
            }
        }
        
        internal static string TitleSubElementType_UserText {
            get {
                return ResourceManager.GetString("TitleSubElementType_UserText", resourceCulture);
            }
        }
        
        /// <summary>
        /// The five calibration-formula texts run from FourTerm to Unspecified. The formula and
        /// technique groups both contain Mixed and Unspecified, but under different prefixes, so
        /// these are four separate entries.
        /// </summary>
        internal static string TofCalibrationFormula_FourTerm {
            get {
                return ResourceManager.GetString("TofCalibrationFormula_FourTerm", resourceCulture);
            }
        }
        
        internal static string TofCalibrationFormula_Mixed {
            get {
                return ResourceManager.GetString("TofCalibrationFormula_Mixed", resourceCulture);
            }
        }
        
        internal static string TofCalibrationFormula_Polynomial {
            get {
                return ResourceManager.GetString("TofCalibrationFormula_Polynomial", resourceCulture);
            }
        }
        
        internal static string TofCalibrationFormula_Traditional {
            get {
                return ResourceManager.GetString("TofCalibrationFormula_Traditional", resourceCulture);
            }
        }
        
        internal static string TofCalibrationFormula_Unspecified {
            get {
                return ResourceManager.GetString("TofCalibrationFormula_Unspecified", resourceCulture);
            }
        }
        
        /// <summary>
        /// ExternalReference and InternalReference are told apart only by their full keys; there is
        /// no shared Reference entry behind them.
        /// </summary>
        internal static string TofCalibrationTechnique_ExternalReference {
            get {
                return ResourceManager.GetString("TofCalibrationTechnique_ExternalReference", resourceCulture);
            }
        }
        
        internal static string TofCalibrationTechnique_InternalReference {
            get {
                return ResourceManager.GetString("TofCalibrationTechnique_InternalReference", resourceCulture);
            }
        }
        
        internal static string TofCalibrationTechnique_Mixed {
            get {
                return ResourceManager.GetString("TofCalibrationTechnique_Mixed", resourceCulture);
            }
        }
        
        internal static string TofCalibrationTechnique_Unspecified {
            get {
                return ResourceManager.GetString("TofCalibrationTechnique_Unspecified", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ppm suffix here is lowercase, while UncertaintyType spells out PartsPerMillion. Each
        /// literal must match its resource entry in that exact case.
        /// </summary>
        internal static string ToleranceWindowMzPpm_Mz {
            get {
                return ResourceManager.GetString("ToleranceWindowMzPpm_Mz", resourceCulture);
            }
        }
        
        internal static string ToleranceWindowMzPpm_ppm {
            get {
                return ResourceManager.GetString("ToleranceWindowMzPpm_ppm", resourceCulture);
            }
        }
        
        internal static string UncertaintyType_Absolute {
            get {
                return ResourceManager.GetString("UncertaintyType_Absolute", resourceCulture);
            }
        }
        
        /// <summary>
        /// PartsPerMillion is written out in full in this key, unlike the ppm key of the
        /// tolerance-window group.
        /// </summary>
        internal static string UncertaintyType_PartsPerMillion {
            get {
                return ResourceManager.GetString("UncertaintyType_PartsPerMillion", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the only key without a group prefix. The other groups' Unspecified getters never
        /// read it, because each one passes its own literal.
        /// </summary>
        internal static string Unspecified {
            get {
                return ResourceManager.GetString("Unspecified", resourceCulture);
            }
        }
        
        /// <summary>
        /// The status texts are tied one-to-one to literals in the getters. Adding another status
        /// text needs both a new resource entry and a new property here.
        /// </summary>
        internal static string ValidationStatus_Invalid {
            get {
                return ResourceManager.GetString("ValidationStatus_Invalid", resourceCulture);
            }
        }
        
        internal static string ValidationStatus_Modified {
            get {
                return ResourceManager.GetString("ValidationStatus_Modified", resourceCulture);
            }
        }
        
        internal static string ValidationStatus_Normal {
            get {
                return ResourceManager.GetString("ValidationStatus_Normal", resourceCulture);
            }
        }
        
        /// <summary>
        /// This Value belongs to Resources and returns the string under the "Value" key. It is
        /// unrelated to AppFeatureConfigKeyCode.Value, which returns a BitArray.
        /// </summary>
        internal static string Value {
            get {
                return ResourceManager.GetString("Value", resourceCulture);
            }
        }
        
        /// <summary>
        /// These two keys embed the names IRange and RangeCollection. Renaming those types
        /// elsewhere does not change the keys, which stay fixed literal strings.
        /// </summary>
        internal static string Value_Must_Be_Of_Type_IRange {
            get {
                return ResourceManager.GetString("Value_Must_Be_Of_Type_IRange", resourceCulture);
            }
        }
        
        internal static string Value_Must_Be_Of_Type_RangeCollection {
            get {
                return ResourceManager.GetString("Value_Must_Be_Of_Type_RangeCollection", resourceCulture);
            }
        }
        
        /// <summary>
        /// The seven x-sampling texts run from BoundedRegions to Unspecified. SparseStepped and
        /// Stepped are separate keys; the first is not derived from the second.
        /// </summary>
        internal static string XSamplingType_BoundedRegions {
            get {
                return ResourceManager.GetString("XSamplingType_BoundedRegions", resourceCulture);
            }
        }
        
        internal static string XSamplingType_Continuous {
            get {
                return ResourceManager.GetString("XSamplingType_Continuous", resourceCulture);
            }
        }
        
        internal static string XSamplingType_Discontinuous {
            get {
                return ResourceManager.GetString("XSamplingType_Discontinuous", resourceCulture);
            }
        }
        
        internal static string XSamplingType_Irregular {
            get {
                return ResourceManager.GetString("XSamplingType_Irregular", resourceCulture);
            }
        }
        
        internal static string XSamplingType_SparseStepped {
            get {
                return ResourceManager.GetString("XSamplingType_SparseStepped", resourceCulture);
            }
        }
        
        internal static string XSamplingType_Stepped {
            get {
                return ResourceManager.GetString("XSamplingType_Stepped", resourceCulture);
            }
        }
        
        internal static string XSamplingType_Unspecified {
            get {
                return ResourceManager.GetString("XSamplingType_Unspecified", resourceCulture);
            }
        }
        
        /// <summary>
        /// AllObject and EachObject both use the singular Object. The resource entries must match
        /// that spelling exactly.
        /// </summary>
        internal static string YNormalizationType_AllObject {
            get {
                return ResourceManager.GetString("YNormalizationType_AllObject", resourceCulture);
            }
        }
        
        internal static string YNormalizationType_EachObject {
            get {
                return ResourceManager.GetString("YNormalizationType_EachObject", resourceCulture);
            }
        }
        
        /// <summary>
        /// Absolute and Normalized close the list. Like every getter above, each returns whatever
        /// GetString yields, including null for a key absent from every resource set.
        /// </summary>
        internal static string YUnitType_Absolute {
            get {
                return ResourceManager.GetString("YUnitType_Absolute", resourceCulture);
            }
        }
        
        internal static string YUnitType_Normalized {
            get {
                return ResourceManager.GetString("YUnitType_Normalized", resourceCulture);
            }
        }
    }
}
