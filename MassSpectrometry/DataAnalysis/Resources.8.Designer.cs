namespace Agilent.MassSpectrometry.DataAnalysis {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class Resources {
        
        internal static string ResultAttribute_PurityResult_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityResult_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityResult_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityResult_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityValue {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityValue", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityValue_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityValue_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_PurityValue_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityValue_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_QualityScore {
            get {
                return ResourceManager.GetString("ResultAttribute_QualityScore", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_QualityScore_A {
            get {
                return ResourceManager.GetString("ResultAttribute_QualityScore_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_QualityScore_D {
            get {
                return ResourceManager.GetString("ResultAttribute_QualityScore_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ReferenceIonSpecies {
            get {
                return ResourceManager.GetString("ResultAttribute_ReferenceIonSpecies", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ReferenceMass {
            get {
                return ResourceManager.GetString("ResultAttribute_ReferenceMass", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ReferenceMassDifference {
            get {
                return ResourceManager.GetString("ResultAttribute_ReferenceMassDifference", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ReferenceMolecularFormula {
            get {
                return ResourceManager.GetString("ResultAttribute_ReferenceMolecularFormula", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ReferenceMz {
            get {
                return ResourceManager.GetString("ResultAttribute_ReferenceMz", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ReferenceRetentionTime {
            get {
                return ResourceManager.GetString("ResultAttribute_ReferenceRetentionTime", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ReferenceRetentionTimeAvailable {
            get {
                return ResourceManager.GetString("ResultAttribute_ReferenceRetentionTimeAvailable", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ReferenceRetentionTimeAvailable_A {
            get {
                return ResourceManager.GetString("ResultAttribute_ReferenceRetentionTimeAvailable_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ReferenceRetentionTimeAvailable_D {
            get {
                return ResourceManager.GetString("ResultAttribute_ReferenceRetentionTimeAvailable_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RejectionFlag {
            get {
                return ResourceManager.GetString("ResultAttribute_RejectionFlag", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RelativeDifference {
            get {
                return ResourceManager.GetString("ResultAttribute_RelativeDifference", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RelativeDifference_A {
            get {
                return ResourceManager.GetString("ResultAttribute_RelativeDifference_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RelativeDifference_D {
            get {
                return ResourceManager.GetString("ResultAttribute_RelativeDifference_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RelativeDifferenceUnits {
            get {
                return ResourceManager.GetString("ResultAttribute_RelativeDifferenceUnits", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RelativeGeneratedMassDifference {
            get {
                return ResourceManager.GetString("ResultAttribute_RelativeGeneratedMassDifference", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RelativeReferenceMassDifference {
            get {
                return ResourceManager.GetString("ResultAttribute_RelativeReferenceMassDifference", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RelativeVolumePct {
            get {
                return ResourceManager.GetString("ResultAttribute_RelativeVolumePct", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RelativeVolumePct_A {
            get {
                return ResourceManager.GetString("ResultAttribute_RelativeVolumePct_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RelativeVolumePct_D {
            get {
                return ResourceManager.GetString("ResultAttribute_RelativeVolumePct_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Resolution {
            get {
                return ResourceManager.GetString("ResultAttribute_Resolution", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RetentionTime {
            get {
                return ResourceManager.GetString("ResultAttribute_RetentionTime", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RetentionTime_A {
            get {
                return ResourceManager.GetString("ResultAttribute_RetentionTime_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RetentionTime_D {
            get {
                return ResourceManager.GetString("ResultAttribute_RetentionTime_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RetentionTimeDifference {
            get {
                return ResourceManager.GetString("ResultAttribute_RetentionTimeDifference", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RetentionTimeDifference_A {
            get {
                return ResourceManager.GetString("ResultAttribute_RetentionTimeDifference_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RetentionTimeDifference_D {
            get {
                return ResourceManager.GetString("ResultAttribute_RetentionTimeDifference_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ReverseScore {
            get {
                return ResourceManager.GetString("ResultAttribute_ReverseScore", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ReverseScore_A {
            get {
                return ResourceManager.GetString("ResultAttribute_ReverseScore_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ReverseScore_D {
            get {
                return ResourceManager.GetString("ResultAttribute_ReverseScore_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RtMatchProbability {
            get {
                return ResourceManager.GetString("ResultAttribute_RtMatchProbability", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RtMatchProbability_A {
            get {
                return ResourceManager.GetString("ResultAttribute_RtMatchProbability_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RtMatchProbability_D {
            get {
                return ResourceManager.GetString("ResultAttribute_RtMatchProbability_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_RTSpan {
            get {
                return ResourceManager.GetString("ResultAttribute_RTSpan", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SaturationWarning {
            get {
                return ResourceManager.GetString("ResultAttribute_SaturationWarning", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SaturationWarning_A {
            get {
                return ResourceManager.GetString("ResultAttribute_SaturationWarning_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SaturationWarning_D {
            get {
                return ResourceManager.GetString("ResultAttribute_SaturationWarning_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ScanType {
            get {
                return ResourceManager.GetString("ResultAttribute_ScanType", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ScanType_A {
            get {
                return ResourceManager.GetString("ResultAttribute_ScanType_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ScanType_D {
            get {
                return ResourceManager.GetString("ResultAttribute_ScanType_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Sequence {
            get {
                return ResourceManager.GetString("ResultAttribute_Sequence", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Sequence_A {
            get {
                return ResourceManager.GetString("ResultAttribute_Sequence_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Sequence_D {
            get {
                return ResourceManager.GetString("ResultAttribute_Sequence_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SequenceEndPosition {
            get {
                return ResourceManager.GetString("ResultAttribute_SequenceEndPosition", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SequenceEndPosition_A {
            get {
                return ResourceManager.GetString("ResultAttribute_SequenceEndPosition_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SequenceEndPosition_D {
            get {
                return ResourceManager.GetString("ResultAttribute_SequenceEndPosition_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SequenceName {
            get {
                return ResourceManager.GetString("ResultAttribute_SequenceName", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SequenceName_A {
            get {
                return ResourceManager.GetString("ResultAttribute_SequenceName_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SequenceName_D {
            get {
                return ResourceManager.GetString("ResultAttribute_SequenceName_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SequenceStartPosition {
            get {
                return ResourceManager.GetString("ResultAttribute_SequenceStartPosition", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SequenceStartPosition_A {
            get {
                return ResourceManager.GetString("ResultAttribute_SequenceStartPosition_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SequenceStartPosition_D {
            get {
                return ResourceManager.GetString("ResultAttribute_SequenceStartPosition_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SequenceType {
            get {
                return ResourceManager.GetString("ResultAttribute_SequenceType", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SequenceType_A {
            get {
                return ResourceManager.GetString("ResultAttribute_SequenceType_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SequenceType_D {
            get {
                return ResourceManager.GetString("ResultAttribute_SequenceType_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SignalToNoise {
            get {
                return ResourceManager.GetString("ResultAttribute_SignalToNoise", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SignalToNoise_A {
            get {
                return ResourceManager.GetString("ResultAttribute_SignalToNoise_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SignalToNoise_D {
            get {
                return ResourceManager.GetString("ResultAttribute_SignalToNoise_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Significance {
            get {
                return ResourceManager.GetString("ResultAttribute_Significance", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Significance_A {
            get {
                return ResourceManager.GetString("ResultAttribute_Significance_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Significance_D {
            get {
                return ResourceManager.GetString("ResultAttribute_Significance_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SignificantIonMz {
            get {
                return ResourceManager.GetString("ResultAttribute_SignificantIonMz", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SignificantIonMz_A {
            get {
                return ResourceManager.GetString("ResultAttribute_SignificantIonMz_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SignificantIonMz_D {
            get {
                return ResourceManager.GetString("ResultAttribute_SignificantIonMz_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SpecialFlag {
            get {
                return ResourceManager.GetString("ResultAttribute_SpecialFlag", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SPI {
            get {
                return ResourceManager.GetString("ResultAttribute_SPI", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SPI_A {
            get {
                return ResourceManager.GetString("ResultAttribute_SPI_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SPI_D {
            get {
                return ResourceManager.GetString("ResultAttribute_SPI_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SpikeCount {
            get {
                return ResourceManager.GetString("ResultAttribute_SpikeCount", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SpikeList {
            get {
                return ResourceManager.GetString("ResultAttribute_SpikeList", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_StartBaselineY {
            get {
                return ResourceManager.GetString("ResultAttribute_StartBaselineY", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_StartBaselineY_A {
            get {
                return ResourceManager.GetString("ResultAttribute_StartBaselineY_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_StartBaselineY_D {
            get {
                return ResourceManager.GetString("ResultAttribute_StartBaselineY_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_StartIndex {
            get {
                return ResourceManager.GetString("ResultAttribute_StartIndex", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_StartTime {
            get {
                return ResourceManager.GetString("ResultAttribute_StartTime", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_StartTime_A {
            get {
                return ResourceManager.GetString("ResultAttribute_StartTime_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_StartTime_D {
            get {
                return ResourceManager.GetString("ResultAttribute_StartTime_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_StartX {
            get {
                return ResourceManager.GetString("ResultAttribute_StartX", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_StartY {
            get {
                return ResourceManager.GetString("ResultAttribute_StartY", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Structure {
            get {
                return ResourceManager.GetString("ResultAttribute_Structure", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SummaryMolecularFormula {
            get {
                return ResourceManager.GetString("ResultAttribute_SummaryMolecularFormula", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SummaryMolecularFormula_A {
            get {
                return ResourceManager.GetString("ResultAttribute_SummaryMolecularFormula_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SummaryMolecularFormula_D {
            get {
                return ResourceManager.GetString("ResultAttribute_SummaryMolecularFormula_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SwissProtID {
            get {
                return ResourceManager.GetString("ResultAttribute_SwissProtID", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SwissProtID_A {
            get {
                return ResourceManager.GetString("ResultAttribute_SwissProtID_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_SwissProtID_D {
            get {
                return ResourceManager.GetString("ResultAttribute_SwissProtID_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Symmetry {
            get {
                return ResourceManager.GetString("ResultAttribute_Symmetry", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Symmetry_A {
            get {
                return ResourceManager.GetString("ResultAttribute_Symmetry_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Symmetry_D {
            get {
                return ResourceManager.GetString("ResultAttribute_Symmetry_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TailingFactor {
            get {
                return ResourceManager.GetString("ResultAttribute_TailingFactor", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TailingFactor_A {
            get {
                return ResourceManager.GetString("ResultAttribute_TailingFactor_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TailingFactor_D {
            get {
                return ResourceManager.GetString("ResultAttribute_TailingFactor_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TargetCpdIonSpecies {
            get {
                return ResourceManager.GetString("ResultAttribute_TargetCpdIonSpecies", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TargetCpdIonSpecies_A {
            get {
                return ResourceManager.GetString("ResultAttribute_TargetCpdIonSpecies_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TargetCpdIonSpecies_D {
            get {
                return ResourceManager.GetString("ResultAttribute_TargetCpdIonSpecies_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TargetFormulaMass {
            get {
                return ResourceManager.GetString("ResultAttribute_TargetFormulaMass", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TargetFormulaMass_A {
            get {
                return ResourceManager.GetString("ResultAttribute_TargetFormulaMass_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TargetFormulaMass_D {
            get {
                return ResourceManager.GetString("ResultAttribute_TargetFormulaMass_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TargetMassToMatch {
            get {
                return ResourceManager.GetString("ResultAttribute_TargetMassToMatch", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TargetMassToMatch_A {
            get {
                return ResourceManager.GetString("ResultAttribute_TargetMassToMatch_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TargetMassToMatch_D {
            get {
                return ResourceManager.GetString("ResultAttribute_TargetMassToMatch_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TargetMolecularFormula {
            get {
                return ResourceManager.GetString("ResultAttribute_TargetMolecularFormula", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TgtFlagSeverity {
            get {
                return ResourceManager.GetString("ResultAttribute_TgtFlagSeverity", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TgtFlagSeverity_A {
            get {
                return ResourceManager.GetString("ResultAttribute_TgtFlagSeverity_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TgtFlagSeverity_D {
            get {
                return ResourceManager.GetString("ResultAttribute_TgtFlagSeverity_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TgtFlagSeverityString {
            get {
                return ResourceManager.GetString("ResultAttribute_TgtFlagSeverityString", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TgtFlagSeverityString_A {
            get {
                return ResourceManager.GetString("ResultAttribute_TgtFlagSeverityString_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TgtFlagSeverityString_D {
            get {
                return ResourceManager.GetString("ResultAttribute_TgtFlagSeverityString_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TgtFlagString {
            get {
                return ResourceManager.GetString("ResultAttribute_TgtFlagString", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TgtFlagString_A {
            get {
                return ResourceManager.GetString("ResultAttribute_TgtFlagString_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TgtFlagString_D {
            get {
                return ResourceManager.GetString("ResultAttribute_TgtFlagString_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TgtMatchScore {
            get {
                return ResourceManager.GetString("ResultAttribute_TgtMatchScore", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TgtMatchScore_A {
            get {
                return ResourceManager.GetString("ResultAttribute_TgtMatchScore_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TgtMatchScore_D {
            get {
                return ResourceManager.GetString("ResultAttribute_TgtMatchScore_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TgtMfgHit {
            get {
                return ResourceManager.GetString("ResultAttribute_TgtMfgHit", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TgtMfgScoreChange {
            get {
                return ResourceManager.GetString("ResultAttribute_TgtMfgScoreChange", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TgtRetentionTime {
            get {
                return ResourceManager.GetString("ResultAttribute_TgtRetentionTime", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TgtRetentionTime_A {
            get {
                return ResourceManager.GetString("ResultAttribute_TgtRetentionTime_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TgtRetentionTime_D {
            get {
                return ResourceManager.GetString("ResultAttribute_TgtRetentionTime_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_TgtRetentionTimeDifference {
            get {
                return ResourceManager.GetString("ResultAttribute_TgtRetentionTimeDifference", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_UniqueHitCount {
            get {
                return ResourceManager.GetString("ResultAttribute_UniqueHitCount", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_UniqueHitCount_A {
            get {
                return ResourceManager.GetString("ResultAttribute_UniqueHitCount_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_UniqueHitCount_D {
            get {
                return ResourceManager.GetString("ResultAttribute_UniqueHitCount_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_UpRegulation {
            get {
                return ResourceManager.GetString("ResultAttribute_UpRegulation", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_VisibleFlag {
            get {
                return ResourceManager.GetString("ResultAttribute_VisibleFlag", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Volume {
            get {
                return ResourceManager.GetString("ResultAttribute_Volume", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Width {
            get {
                return ResourceManager.GetString("ResultAttribute_Width", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Width_A {
            get {
                return ResourceManager.GetString("ResultAttribute_Width_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Width_D {
            get {
                return ResourceManager.GetString("ResultAttribute_Width_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Width2D {
            get {
                return ResourceManager.GetString("ResultAttribute_Width2D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Width2dInMinutes {
            get {
                return ResourceManager.GetString("ResultAttribute_Width2dInMinutes", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Width2dInMinutes_A {
            get {
                return ResourceManager.GetString("ResultAttribute_Width2dInMinutes_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Width2dInMinutes_D {
            get {
                return ResourceManager.GetString("ResultAttribute_Width2dInMinutes_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_YIonCount {
            get {
                return ResourceManager.GetString("ResultAttribute_YIonCount", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_YIonCount_A {
            get {
                return ResourceManager.GetString("ResultAttribute_YIonCount_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_YIonCount_D {
            get {
                return ResourceManager.GetString("ResultAttribute_YIonCount_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ZCount {
            get {
                return ResourceManager.GetString("ResultAttribute_ZCount", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ZCount_A {
            get {
                return ResourceManager.GetString("ResultAttribute_ZCount_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ZCount_D {
            get {
                return ResourceManager.GetString("ResultAttribute_ZCount_D", resourceCulture);
            }
        }
        
        internal static string RtExpansionMode_AsymmetricRt {
            get {
                return ResourceManager.GetString("RtExpansionMode_AsymmetricRt", resourceCulture);
            }
        }
        
        internal static string RtExpansionMode_SymmetricRt {
            get {
                return ResourceManager.GetString("RtExpansionMode_SymmetricRt", resourceCulture);
            }
        }
        
        internal static string RTMatchPenalty_Gaussian {
            get {
                return ResourceManager.GetString("RTMatchPenalty_Gaussian", resourceCulture);
            }
        }
        
        internal static string RTMatchPenalty_Trapezoidal {
            get {
                return ResourceManager.GetString("RTMatchPenalty_Trapezoidal", resourceCulture);
            }
        }
        
        internal static string RTMatchPenaltyType_Gaussian {
            get {
                return ResourceManager.GetString("RTMatchPenaltyType_Gaussian", resourceCulture);
            }
        }
        
        internal static string RTMatchPenaltyType_None {
            get {
                return ResourceManager.GetString("RTMatchPenaltyType_None", resourceCulture);
            }
        }
        
        internal static string RTMatchPenaltyType_Trapezoidal {
            get {
                return ResourceManager.GetString("RTMatchPenaltyType_Trapezoidal", resourceCulture);
            }
        }
        
        internal static string RTPenalty_Additive {
            get {
                return ResourceManager.GetString("RTPenalty_Additive", resourceCulture);
            }
        }
        
        internal static string RTPenalty_Multiplicative {
            get {
                return ResourceManager.GetString("RTPenalty_Multiplicative", resourceCulture);
            }
        }
        
        internal static string SamplePurity_CannotMeasure {
            get {
                return ResourceManager.GetString("SamplePurity_CannotMeasure", resourceCulture);
            }
        }
        
        internal static string SamplePurity_Fail {
            get {
                return ResourceManager.GetString("SamplePurity_Fail", resourceCulture);
            }
        }
        
        internal static string SamplePurity_Pass {
            get {
                return ResourceManager.GetString("SamplePurity_Pass", resourceCulture);
            }
        }
        
        internal static string SamplePurityAlgorithm_ADC {
            get {
                return ResourceManager.GetString("SamplePurityAlgorithm_ADC", resourceCulture);
            }
        }
        
        internal static string SamplePurityAlgorithm_EICByTIC {
            get {
                return ResourceManager.GetString("SamplePurityAlgorithm_EICByTIC", resourceCulture);
            }
        }
        
        internal static string SamplePurityAlgorithm_TIC {
            get {
                return ResourceManager.GetString("SamplePurityAlgorithm_TIC", resourceCulture);
            }
        }
        
        internal static string SamplePurityAlgorithm_TWC {
            get {
                return ResourceManager.GetString("SamplePurityAlgorithm_TWC", resourceCulture);
            }
        }
        
        internal static string SamplePurityAlgorithm_Unspecified {
            get {
                return ResourceManager.GetString("SamplePurityAlgorithm_Unspecified", resourceCulture);
            }
        }
        
        internal static string SamplePurityAlgorithm_UVSignalA {
            get {
                return ResourceManager.GetString("SamplePurityAlgorithm_UVSignalA", resourceCulture);
            }
        }
        
        internal static string SamplePurityAlgorithm_UVSignalB {
            get {
                return ResourceManager.GetString("SamplePurityAlgorithm_UVSignalB", resourceCulture);
            }
        }
        
        internal static string SamplePurityAlgorithm_UVSignalC {
            get {
                return ResourceManager.GetString("SamplePurityAlgorithm_UVSignalC", resourceCulture);
            }
        }
        
        internal static string ScanTypeFilter_All {
            get {
                return ResourceManager.GetString("ScanTypeFilter_All", resourceCulture);
            }
        }
        
        internal static string ScanTypeFilter_AllMSLevels {
            get {
                return ResourceManager.GetString("ScanTypeFilter_AllMSLevels", resourceCulture);
            }
        }
        
        internal static string ScanTypeFilter_Explicit {
            get {
                return ResourceManager.GetString("ScanTypeFilter_Explicit", resourceCulture);
            }
        }
        
        internal static string ScanTypeFilter_SpecificMSLevel {
            get {
                return ResourceManager.GetString("ScanTypeFilter_SpecificMSLevel", resourceCulture);
            }
        }
        
        internal static string SearchCriteria_CollisionEnergy {
            get {
                return ResourceManager.GetString("SearchCriteria_CollisionEnergy", resourceCulture);
            }
        }
        
        internal static string SearchCriteria_FragmentationVoltage {
            get {
                return ResourceManager.GetString("SearchCriteria_FragmentationVoltage", resourceCulture);
            }
        }
        
        internal static string SearchCriteria_InstrumentType {
            get {
                return ResourceManager.GetString("SearchCriteria_InstrumentType", resourceCulture);
            }
        }
        
        internal static string SearchCriteria_IonizationMode {
            get {
                return ResourceManager.GetString("SearchCriteria_IonizationMode", resourceCulture);
            }
        }
        
        internal static string SearchCriteria_Polarity {
            get {
                return ResourceManager.GetString("SearchCriteria_Polarity", resourceCulture);
            }
        }
        
        internal static string SearchCriteria_PrecursorIon {
            get {
                return ResourceManager.GetString("SearchCriteria_PrecursorIon", resourceCulture);
            }
        }
        
        internal static string SearchCriteria_ScanType {
            get {
                return ResourceManager.GetString("SearchCriteria_ScanType", resourceCulture);
            }
        }
        
        internal static string SearchMethod_Both {
            get {
                return ResourceManager.GetString("SearchMethod_Both", resourceCulture);
            }
        }
        
        internal static string SearchMethod_Forward {
            get {
                return ResourceManager.GetString("SearchMethod_Forward", resourceCulture);
            }
        }
        
        internal static string SearchMethod_Reverse {
            get {
                return ResourceManager.GetString("SearchMethod_Reverse", resourceCulture);
            }
        }
        
        internal static string SearchMethod_Unspecified {
            get {
                return ResourceManager.GetString("SearchMethod_Unspecified", resourceCulture);
            }
        }
        
        internal static string SendToPCDLConflictResolution_Duplicate {
            get {
                return ResourceManager.GetString("SendToPCDLConflictResolution_Duplicate", resourceCulture);
            }
        }
        
        internal static string SendToPCDLConflictResolution_Replace {
            get {
                return ResourceManager.GetString("SendToPCDLConflictResolution_Replace", resourceCulture);
            }
        }
        
        internal static string SendToPCDLConflictResolution_Skip {
            get {
                return ResourceManager.GetString("SendToPCDLConflictResolution_Skip", resourceCulture);
            }
        }
        
        internal static string ShoulderModeType_Drop {
            get {
                return ResourceManager.GetString("ShoulderModeType_Drop", resourceCulture);
            }
        }
    }
}
