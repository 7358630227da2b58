namespace Agilent.MassSpectrometry.DataAnalysis {
    internal partial class Resources {

        internal static string IonizationMode_Maldi {
            get {
                return ResourceManager.GetString("IonizationMode_Maldi", resourceCulture);
            }
        }
        
        internal static string IonizationMode_Mixed {
            get {
                return ResourceManager.GetString("IonizationMode_Mixed", resourceCulture);
            }
        }
        
        internal static string IonizationMode_MsChip {
            get {
                return ResourceManager.GetString("IonizationMode_MsChip", resourceCulture);
            }
        }
        
        internal static string IonizationMode_NanoEsi {
            get {
                return ResourceManager.GetString("IonizationMode_NanoEsi", resourceCulture);
            }
        }

        internal static string IonizationMode_Unspecified {
            get {
                return ResourceManager.GetString("IonizationMode_Unspecified", resourceCulture);
            }
        }
        
        internal static string IonPolarity_Mixed {
            get {
                return ResourceManager.GetString("IonPolarity_Mixed", resourceCulture);
            }
        }
        
        internal static string IonPolarity_Negative {
            get {
                return ResourceManager.GetString("IonPolarity_Negative", resourceCulture);
            }
        }
        
        internal static string IonPolarity_Positive {
            get {
                return ResourceManager.GetString("IonPolarity_Positive", resourceCulture);
            }
        }
        
        internal static string IonPolarity_Unassigned {
            get {
                return ResourceManager.GetString("IonPolarity_Unassigned", resourceCulture);
            }
        }
        
        internal static string IonSpeciesSource_CpdDatabaseSearch {
            get {
                return ResourceManager.GetString("IonSpeciesSource_CpdDatabaseSearch", resourceCulture);
            }
        }
        
        internal static string IonSpeciesSource_MolecularFeatureAnalysis {
            get {
                return ResourceManager.GetString("IonSpeciesSource_MolecularFeatureAnalysis", resourceCulture);
            }
        }
        
        internal static string IonSpeciesSource_TargetSpecies {
            get {
                return ResourceManager.GetString("IonSpeciesSource_TargetSpecies", resourceCulture);
            }
        }
        
        internal static string IonSpeciesSource_Unspecified {
            get {
                return ResourceManager.GetString("IonSpeciesSource_Unspecified", resourceCulture);
            }
        }
        
        internal static string IonSpeciesSource_UserInput {
            get {
                return ResourceManager.GetString("IonSpeciesSource_UserInput", resourceCulture);
            }
        }
        
        internal static string IsotopeModelType_Biological {
            get {
                return ResourceManager.GetString("IsotopeModelType_Biological", resourceCulture);
            }
        }
        
        internal static string IsotopeModelType_CommonOrganicMolecules {
            get {
                return ResourceManager.GetString("IsotopeModelType_CommonOrganicMolecules", resourceCulture);
            }
        }
        
        internal static string IsotopeModelType_Glycan {
            get {
                return ResourceManager.GetString("IsotopeModelType_Glycan", resourceCulture);
            }
        }
        
        internal static string IsotopeModelType_Peptides {
            get {
                return ResourceManager.GetString("IsotopeModelType_Peptides", resourceCulture);
            }
        }
        
        internal static string IsotopeModelType_Unbaised {
            get {
                return ResourceManager.GetString("IsotopeModelType_Unbaised", resourceCulture);
            }
        }
        
        internal static string IsotopeModelType_Unspecified {
            get {
                return ResourceManager.GetString("IsotopeModelType_Unspecified", resourceCulture);
            }
        }
        
        internal static string IsotopicMassAssignment_Average {
            get {
                return ResourceManager.GetString("IsotopicMassAssignment_Average", resourceCulture);
            }
        }
        
        internal static string IsotopicMassAssignment_Monoisotopic {
            get {
                return ResourceManager.GetString("IsotopicMassAssignment_Monoisotopic", resourceCulture);
            }
        }
        
        internal static string ItemGroup_Analyses {
            get {
                return ResourceManager.GetString("ItemGroup_Analyses", resourceCulture);
            }
        }
        
        internal static string ItemGroup_ApplicationSettings {
            get {
                return ResourceManager.GetString("ItemGroup_ApplicationSettings", resourceCulture);
            }
        }
        
        internal static string ItemGroup_BackgroundSpectrum {
            get {
                return ResourceManager.GetString("ItemGroup_BackgroundSpectrum", resourceCulture);
            }
        }
        
        internal static string ItemGroup_Compounds {
            get {
                return ResourceManager.GetString("ItemGroup_Compounds", resourceCulture);
            }
        }
        
        internal static string ItemGroup_DifferentialAnalysis {
            get {
                return ResourceManager.GetString("ItemGroup_DifferentialAnalysis", resourceCulture);
            }
        }
        
        internal static string ItemGroup_DifferentialResult {
            get {
                return ResourceManager.GetString("ItemGroup_DifferentialResult", resourceCulture);
            }
        }
        
        internal static string ItemGroup_MethodSettings {
            get {
                return ResourceManager.GetString("ItemGroup_MethodSettings", resourceCulture);
            }
        }
        
        internal static string ItemGroup_SpectrumMirrorPlot {
            get {
                return ResourceManager.GetString("ItemGroup_SpectrumMirrorPlot", resourceCulture);
            }
        }
        
        internal static string ItemGroup_ResultSequences {
            get {
                return ResourceManager.GetString("ItemGroup_ResultSequences", resourceCulture);
            }
        }
        
        internal static string ItemGroup_Temporary {
            get {
                return ResourceManager.GetString("ItemGroup_Temporary", resourceCulture);
            }
        }
        
        internal static string ItemGroup_UserChromatogram {
            get {
                return ResourceManager.GetString("ItemGroup_UserChromatogram", resourceCulture);
            }
        }
        
        internal static string ItemGroup_UserSpectrum {
            get {
                return ResourceManager.GetString("ItemGroup_UserSpectrum", resourceCulture);
            }
        }
        
        internal static string ItemsToAnnotate_All {
            get {
                return ResourceManager.GetString("ItemsToAnnotate_All", resourceCulture);
            }
        }
        
        internal static string ItemsToAnnotate_Best {
            get {
                return ResourceManager.GetString("ItemsToAnnotate_Best", resourceCulture);
            }
        }
        
        internal static string ItemsToAnnotate_Highlighted {
            get {
                return ResourceManager.GetString("ItemsToAnnotate_Highlighted", resourceCulture);
            }
        }
        
        internal static string ItemsToAnnotate_HighlightedElseBest {
            get {
                return ResourceManager.GetString("ItemsToAnnotate_HighlightedElseBest", resourceCulture);
            }
        }
        
        internal static string ItemsToAnnotate_None {
            get {
                return ResourceManager.GetString("ItemsToAnnotate_None", resourceCulture);
            }
        }
        
        internal static string LibrarySearchType_AccurateMass {
            get {
                return ResourceManager.GetString("LibrarySearchType_AccurateMass", resourceCulture);
            }
        }
        
        internal static string LibrarySearchType_Both {
            get {
                return ResourceManager.GetString("LibrarySearchType_Both", resourceCulture);
            }
        }
        
        internal static string LibrarySearchType_DoNotAllow {
            get {
                return ResourceManager.GetString("LibrarySearchType_DoNotAllow", resourceCulture);
            }
        }
        
        internal static string LibrarySearchType_InstrumentType {
            get {
                return ResourceManager.GetString("LibrarySearchType_InstrumentType", resourceCulture);
            }
        }
        
        internal static string LibrarySearchType_UnitMass {
            get {
                return ResourceManager.GetString("LibrarySearchType_UnitMass", resourceCulture);
            }
        }
        
        internal static string LimitType_Exclusive {
            get {
                return ResourceManager.GetString("LimitType_Exclusive", resourceCulture);
            }
        }
        
        internal static string LimitType_Inclusive {
            get {
                return ResourceManager.GetString("LimitType_Inclusive", resourceCulture);
            }
        }
        
        internal static string LimitType_NoLimit {
            get {
                return ResourceManager.GetString("LimitType_NoLimit", resourceCulture);
            }
        }
        
        internal static string LinePattern_Dash {
            get {
                return ResourceManager.GetString("LinePattern_Dash", resourceCulture);
            }
        }
        
        internal static string LinePattern_DashDot {
            get {
                return ResourceManager.GetString("LinePattern_DashDot", resourceCulture);
            }
        }
        
        internal static string LinePattern_DashDotDot {
            get {
                return ResourceManager.GetString("LinePattern_DashDotDot", resourceCulture);
            }
        }
        
        internal static string LinePattern_Dot {
            get {
                return ResourceManager.GetString("LinePattern_Dot", resourceCulture);
            }
        }
        
        internal static string LinePattern_Solid {
            get {
                return ResourceManager.GetString("LinePattern_Solid", resourceCulture);
            }
        }
        
        internal static string LinePreference_Color {
            get {
                return ResourceManager.GetString("LinePreference_Color", resourceCulture);
            }
        }
        
        internal static string LinePreference_ColorPatternWeight {
            get {
                return ResourceManager.GetString("LinePreference_ColorPatternWeight", resourceCulture);
            }
        }
        
        internal static string LinePreference_None {
            get {
                return ResourceManager.GetString("LinePreference_None", resourceCulture);
            }
        }
        
        internal static string LinePreference_Pattern {
            get {
                return ResourceManager.GetString("LinePreference_Pattern", resourceCulture);
            }
        }
        
        internal static string LinePreference_PatternWeight {
            get {
                return ResourceManager.GetString("LinePreference_PatternWeight", resourceCulture);
            }
        }
        
        internal static string LinePreference_Weight {
            get {
                return ResourceManager.GetString("LinePreference_Weight", resourceCulture);
            }
        }
        
        internal static string Low_Energy_Channel {
            get {
                return ResourceManager.GetString("Low_Energy_Channel", resourceCulture);
            }
        }

        internal static string MassDefectToleranceType_ConstantAsymmetric {
            get {
                return ResourceManager.GetString("MassDefectToleranceType_ConstantAsymmetric", resourceCulture);
            }
        }
        
        internal static string MassDefectToleranceType_ConstantSymmetric {
            get {
                return ResourceManager.GetString("MassDefectToleranceType_ConstantSymmetric", resourceCulture);
            }
        }
        
        internal static string MassDefectToleranceType_Variable {
            get {
                return ResourceManager.GetString("MassDefectToleranceType_Variable", resourceCulture);
            }
        }
        
        internal static string MassFilterType_FragmentMass {
            get {
                return ResourceManager.GetString("MassFilterType_FragmentMass", resourceCulture);
            }
        }
        
        internal static string MassFilterType_NeutralLoss {
            get {
                return ResourceManager.GetString("MassFilterType_NeutralLoss", resourceCulture);
            }
        }
        
        internal static string MassHunterMassFilter_Exclude {
            get {
                return ResourceManager.GetString("MassHunterMassFilter_Exclude", resourceCulture);
            }
        }
        
        internal static string MassHunterMassFilter_Include {
            get {
                return ResourceManager.GetString("MassHunterMassFilter_Include", resourceCulture);
            }
        }
        
        internal static string MassHunterMassFilter_IncludeForce {
            get {
                return ResourceManager.GetString("MassHunterMassFilter_IncludeForce", resourceCulture);
            }
        }
        
        internal static string MassHunterMassFilter_Unspecified {
            get {
                return ResourceManager.GetString("MassHunterMassFilter_Unspecified", resourceCulture);
            }
        }
        
        internal static string MassHunterTargetDataType_Infusion {
            get {
                return ResourceManager.GetString("MassHunterTargetDataType_Infusion", resourceCulture);
            }
        }
        
        internal static string MassHunterTargetDataType_Proteins {
            get {
                return ResourceManager.GetString("MassHunterTargetDataType_Proteins", resourceCulture);
            }
        }
        
        internal static string MassHunterTargetDataType_SmallMolecules {
            get {
                return ResourceManager.GetString("MassHunterTargetDataType_SmallMolecules", resourceCulture);
            }
        }
        
        internal static string MassHunterTargetDataType_Unspecified {
            get {
                return ResourceManager.GetString("MassHunterTargetDataType_Unspecified", resourceCulture);
            }
        }
        
        internal static string MassSpectraXUnitTypeFlightTime {
            get {
                return ResourceManager.GetString("MassSpectraXUnitTypeFlightTime", resourceCulture);
            }
        }
        
        internal static string MassSpectraXUnitTypeMbyZ {
            get {
                return ResourceManager.GetString("MassSpectraXUnitTypeMbyZ", resourceCulture);
            }
        }
        
        internal static string Method_Path_Is_Empty {
            get {
                return ResourceManager.GetString("Method_Path_Is_Empty", resourceCulture);
            }
        }
        
        internal static string Method_Path_Not_Found {
            get {
                return ResourceManager.GetString("Method_Path_Not_Found", resourceCulture);
            }
        }
        
        internal static string MolecularFormulaSource_CpdDatabaseSearch {
            get {
                return ResourceManager.GetString("MolecularFormulaSource_CpdDatabaseSearch", resourceCulture);
            }
        }
        
        internal static string MolecularFormulaSource_MolecularFormulaGeneration {
            get {
                return ResourceManager.GetString("MolecularFormulaSource_MolecularFormulaGeneration", resourceCulture);
            }
        }
        
        internal static string MolecularFormulaSource_TargetFormula {
            get {
                return ResourceManager.GetString("MolecularFormulaSource_TargetFormula", resourceCulture);
            }
        }
        
        internal static string MolecularFormulaSource_Unspecified {
            get {
                return ResourceManager.GetString("MolecularFormulaSource_Unspecified", resourceCulture);
            }
        }
        
        internal static string MouseTool_Annotation {
            get {
                return ResourceManager.GetString("MouseTool_Annotation", resourceCulture);
            }
        }
        
        internal static string MouseTool_Caliper {
            get {
                return ResourceManager.GetString("MouseTool_Caliper", resourceCulture);
            }
        }
        
        internal static string MouseTool_DeltaMassCaliper {
            get {
                return ResourceManager.GetString("MouseTool_DeltaMassCaliper", resourceCulture);
            }
        }
        
        internal static string MouseTool_ManualIntegration {
            get {
                return ResourceManager.GetString("MouseTool_ManualIntegration", resourceCulture);
            }
        }

        internal static string MouseTool_ManualPeakChange {
            get {
                return ResourceManager.GetString("MouseTool_ManualPeakChange", resourceCulture);
            }
        }
        
        internal static string MouseTool_PeakSelection {
            get {
                return ResourceManager.GetString("MouseTool_PeakSelection", resourceCulture);
            }
        }
        
        internal static string MouseTool_RangeSelection {
            get {
                return ResourceManager.GetString("MouseTool_RangeSelection", resourceCulture);
            }
        }
        
        internal static string MouseTool_WalkSpectrum {
            get {
                return ResourceManager.GetString("MouseTool_WalkSpectrum", resourceCulture);
            }
        }
        
        internal static string MSLevel_All {
            get {
                return ResourceManager.GetString("MSLevel_All", resourceCulture);
            }
        }
        
        internal static string MSLevel_MS {
            get {
                return ResourceManager.GetString("MSLevel_MS", resourceCulture);
            }
        }
        
        internal static string MSLevel_MSMS {
            get {
                return ResourceManager.GetString("MSLevel_MSMS", resourceCulture);
            }
        }
        
        internal static string MSPeakLabelAttribute_Area {
            get {
                return ResourceManager.GetString("MSPeakLabelAttribute_Area", resourceCulture);
            }
        }
        
        internal static string MSPeakLabelAttribute_CenterX {
            get {
                return ResourceManager.GetString("MSPeakLabelAttribute_CenterX", resourceCulture);
            }
        }
        
        internal static string MSPeakLabelAttribute_ChargeState {
            get {
                return ResourceManager.GetString("MSPeakLabelAttribute_ChargeState", resourceCulture);
            }
        }
        
        internal static string MSPeakLabelAttribute_Height {
            get {
                return ResourceManager.GetString("MSPeakLabelAttribute_Height", resourceCulture);
            }
        }
        
        internal static string MSPeakLabelAttribute_HeightPercent {
            get {
                return ResourceManager.GetString("MSPeakLabelAttribute_HeightPercent", resourceCulture);
            }
        }
        
        internal static string MSPeakLabelAttribute_Name {
            get {
                return ResourceManager.GetString("MSPeakLabelAttribute_Name", resourceCulture);
            }
        }
        
        internal static string MSPeakLabelAttribute_None {
            get {
                return ResourceManager.GetString("MSPeakLabelAttribute_None", resourceCulture);
            }
        }
        
        internal static string MSPeakLabelAttribute_NormalizedHeightPct {
            get {
                return ResourceManager.GetString("MSPeakLabelAttribute_NormalizedHeightPct", resourceCulture);
            }
        }
        
        internal static string MSPeakLabelAttribute_PeakNumber {
            get {
                return ResourceManager.GetString("MSPeakLabelAttribute_PeakNumber", resourceCulture);
            }
        }
        
        internal static string MSPeakLabelAttribute_Resolution {
            get {
                return ResourceManager.GetString("MSPeakLabelAttribute_Resolution", resourceCulture);
            }
        }
        
        internal static string MSPeakLabelAttribute_Width {
            get {
                return ResourceManager.GetString("MSPeakLabelAttribute_Width", resourceCulture);
            }
        }

        internal static string MSScanType_All {
            get {
                return ResourceManager.GetString("MSScanType_All", resourceCulture);
            }
        }
        
        internal static string MSScanType_All_A {
            get {
                return ResourceManager.GetString("MSScanType_All_A", resourceCulture);
            }
        }
        
        internal static string MSScanType_AllMS {
            get {
                return ResourceManager.GetString("MSScanType_AllMS", resourceCulture);
            }
        }
        
        internal static string MSScanType_AllMS_A {
            get {
                return ResourceManager.GetString("MSScanType_AllMS_A", resourceCulture);
            }
        }
        
        internal static string MSScanType_AllMSN {
            get {
                return ResourceManager.GetString("MSScanType_AllMSN", resourceCulture);
            }
        }
        
        internal static string MSScanType_AllMSN_A {
            get {
                return ResourceManager.GetString("MSScanType_AllMSN_A", resourceCulture);
            }
        }
        
        internal static string MSScanType_HighResolutionScan {
            get {
                return ResourceManager.GetString("MSScanType_HighResolutionScan", resourceCulture);
            }
        }
        
        internal static string MSScanType_HighResolutionScan_A {
            get {
                return ResourceManager.GetString("MSScanType_HighResolutionScan_A", resourceCulture);
            }
        }
        
        internal static string MSScanType_MultipleReaction {
            get {
                return ResourceManager.GetString("MSScanType_MultipleReaction", resourceCulture);
            }
        }
        
        internal static string MSScanType_MultipleReaction_A {
            get {
                return ResourceManager.GetString("MSScanType_MultipleReaction_A", resourceCulture);
            }
        }
        
        internal static string MSScanType_NeutralGain {
            get {
                return ResourceManager.GetString("MSScanType_NeutralGain", resourceCulture);
            }
        }
        
        internal static string MSScanType_NeutralGain_A {
            get {
                return ResourceManager.GetString("MSScanType_NeutralGain_A", resourceCulture);
            }
        }
        
        internal static string MSScanType_NeutralLoss {
            get {
                return ResourceManager.GetString("MSScanType_NeutralLoss", resourceCulture);
            }
        }
        
        internal static string MSScanType_NeutralLoss_A {
            get {
                return ResourceManager.GetString("MSScanType_NeutralLoss_A", resourceCulture);
            }
        }
        
        internal static string MSScanType_PrecursorIon {
            get {
                return ResourceManager.GetString("MSScanType_PrecursorIon", resourceCulture);
            }
        }
        
        internal static string MSScanType_PrecursorIon_A {
            get {
                return ResourceManager.GetString("MSScanType_PrecursorIon_A", resourceCulture);
            }
        }
        
        internal static string MSScanType_ProductIon {
            get {
                return ResourceManager.GetString("MSScanType_ProductIon", resourceCulture);
            }
        }
        
        internal static string MSScanType_ProductIon_A {
            get {
                return ResourceManager.GetString("MSScanType_ProductIon_A", resourceCulture);
            }
        }
        
        internal static string MSScanType_Scan {
            get {
                return ResourceManager.GetString("MSScanType_Scan", resourceCulture);
            }
        }
        
        internal static string MSScanType_Scan_A {
            get {
                return ResourceManager.GetString("MSScanType_Scan_A", resourceCulture);
            }
        }
        
        internal static string MSScanType_SelectedIon {
            get {
                return ResourceManager.GetString("MSScanType_SelectedIon", resourceCulture);
            }
        }
        
        internal static string MSScanType_SelectedIon_A {
            get {
                return ResourceManager.GetString("MSScanType_SelectedIon_A", resourceCulture);
            }
        }
        
        internal static string MSScanType_Unspecified {
            get {
                return ResourceManager.GetString("MSScanType_Unspecified", resourceCulture);
            }
        }

        internal static string MSScanType_Unspecified_A {
            get {
                return ResourceManager.GetString("MSScanType_Unspecified_A", resourceCulture);
            }
        }
        
        internal static string MSStorageMode_Mixed {
            get {
                return ResourceManager.GetString("MSStorageMode_Mixed", resourceCulture);
            }
        }
        
        internal static string MSStorageMode_PeakDetectedSpectrum {
            get {
                return ResourceManager.GetString("MSStorageMode_PeakDetectedSpectrum", resourceCulture);
            }
        }
        
        internal static string MSStorageMode_ProfileSpectrum {
            get {
                return ResourceManager.GetString("MSStorageMode_ProfileSpectrum", resourceCulture);
            }
        }
        
        internal static string MSStorageMode_Unspecified {
            get {
                return ResourceManager.GetString("MSStorageMode_Unspecified", resourceCulture);
            }
        }

        internal static string MultipleLibrarySearchType_All {
            get {
                return ResourceManager.GetString("MultipleLibrarySearchType_All", resourceCulture);
            }
        }
        
        internal static string MultipleLibrarySearchType_StopWhenFound {
            get {
                return ResourceManager.GetString("MultipleLibrarySearchType_StopWhenFound", resourceCulture);
            }
        }
        
        internal static string MzDeltaUnits_AMU {
            get {
                return ResourceManager.GetString("MzDeltaUnits_AMU", resourceCulture);
            }
        }
        
        internal static string MzDeltaUnits_Percent {
            get {
                return ResourceManager.GetString("MzDeltaUnits_Percent", resourceCulture);
            }
        }
        
        internal static string MzDeltaUnits_PPM {
            get {
                return ResourceManager.GetString("MzDeltaUnits_PPM", resourceCulture);
            }
        }
        
        internal static string MzOperatingRange_ChromatogramRange {
            get {
                return ResourceManager.GetString("MzOperatingRange_ChromatogramRange", resourceCulture);
            }
        }
        
        internal static string MzOperatingRange_None {
            get {
                return ResourceManager.GetString("MzOperatingRange_None", resourceCulture);
            }
        }
        
        internal static string MzOperatingRange_SpecificRange {
            get {
                return ResourceManager.GetString("MzOperatingRange_SpecificRange", resourceCulture);
            }
        }
        
        internal static string Name_Parameter_Cannot_Be_Null_Or_Empty {
            get {
                return ResourceManager.GetString("Name_Parameter_Cannot_Be_Null_Or_Empty", resourceCulture);
            }
        }
        
        internal static string NitrogenRule_EvenElectron {
            get {
                return ResourceManager.GetString("NitrogenRule_EvenElectron", resourceCulture);
            }
        }
        
        internal static string NitrogenRule_EvenElectron_A {
            get {
                return ResourceManager.GetString("NitrogenRule_EvenElectron_A", resourceCulture);
            }
        }
        
        internal static string NitrogenRule_EvenElectron_N {
            get {
                return ResourceManager.GetString("NitrogenRule_EvenElectron_N", resourceCulture);
            }
        }
        
        internal static string NitrogenRule_None {
            get {
                return ResourceManager.GetString("NitrogenRule_None", resourceCulture);
            }
        }
        
        internal static string NitrogenRule_None_A {
            get {
                return ResourceManager.GetString("NitrogenRule_None_A", resourceCulture);
            }
        }
        
        internal static string NitrogenRule_None_N {
            get {
                return ResourceManager.GetString("NitrogenRule_None_N", resourceCulture);
            }
        }
        
        internal static string NitrogenRule_OddElectron {
            get {
                return ResourceManager.GetString("NitrogenRule_OddElectron", resourceCulture);
            }
        }
        
        internal static string NitrogenRule_OddElectron_A {
            get {
                return ResourceManager.GetString("NitrogenRule_OddElectron_A", resourceCulture);
            }
        }
        
        internal static string NitrogenRule_OddElectron_N {
            get {
                return ResourceManager.GetString("NitrogenRule_OddElectron_N", resourceCulture);
            }
        }
        
        internal static string NoiseType_ASTM {
            get {
                return ResourceManager.GetString("NoiseType_ASTM", resourceCulture);
            }
        }
        
        internal static string NoiseType_AutoRMS {
            get {
                return ResourceManager.GetString("NoiseType_AutoRMS", resourceCulture);
            }
        }
        
        internal static string NoiseType_PeakToPeak {
            get {
                return ResourceManager.GetString("NoiseType_PeakToPeak", resourceCulture);
            }
        }
        
        internal static string NoiseType_PeakToPeakDrift {
            get {
                return ResourceManager.GetString("NoiseType_PeakToPeakDrift", resourceCulture);
            }
        }
        
        internal static string NoiseType_RMS {
            get {
                return ResourceManager.GetString("NoiseType_RMS", resourceCulture);
            }
        }

        internal static string NormalizationModes_All {
            get {
                return ResourceManager.GetString("NormalizationModes_All", resourceCulture);
            }
        }
        
        internal static string NormalizationModes_Each {
            get {
                return ResourceManager.GetString("NormalizationModes_Each", resourceCulture);
            }
        }
        
        internal static string NormalizationModes_None {
            get {
                return ResourceManager.GetString("NormalizationModes_None", resourceCulture);
            }
        }
        
        internal static string ObservedIonType_ConfirmedFragIon_AllIons {
            get {
                return ResourceManager.GetString("ObservedIonType_ConfirmedFragIon_AllIons", resourceCulture);
            }
        }
        
        internal static string ObservedIonType_FragmentIon {
            get {
                return ResourceManager.GetString("ObservedIonType_FragmentIon", resourceCulture);
            }
        }
        
        internal static string ObservedIonType_MolecularIon {
            get {
                return ResourceManager.GetString("ObservedIonType_MolecularIon", resourceCulture);
            }
        }
        
        internal static string ObservedIonType_TargetedFragIon_AllIons {
            get {
                return ResourceManager.GetString("ObservedIonType_TargetedFragIon_AllIons", resourceCulture);
            }
        }
        
        internal static string ObservedIonType_Unknown {
            get {
                return ResourceManager.GetString("ObservedIonType_Unknown", resourceCulture);
            }
        }
        
        internal static string Orientation_Rotate {
            get {
                return ResourceManager.GetString("Orientation_Rotate", resourceCulture);
            }
        }
        
        internal static string Orientation_Rotate_45 {
            get {
                return ResourceManager.GetString("Orientation_Rotate_45", resourceCulture);
            }
        }
        
        internal static string Orientation_Rotate_45N {
            get {
                return ResourceManager.GetString("Orientation_Rotate_45N", resourceCulture);
            }
        }
        
        internal static string Orientation_Rotate_90 {
            get {
                return ResourceManager.GetString("Orientation_Rotate_90", resourceCulture);
            }
        }
        
        internal static string Orientation_Rotate_90N {
            get {
                return ResourceManager.GetString("Orientation_Rotate_90N", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_ApexIndex {
            get {
                return ResourceManager.GetString("PeakAttribute_ApexIndex", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_ApexIndex_A {
            get {
                return ResourceManager.GetString("PeakAttribute_ApexIndex_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_ApexIndex_D {
            get {
                return ResourceManager.GetString("PeakAttribute_ApexIndex_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_ApexIndex_N {
            get {
                return ResourceManager.GetString("PeakAttribute_ApexIndex_N", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Area {
            get {
                return ResourceManager.GetString("PeakAttribute_Area", resourceCulture);
            }
        }

        internal static string PeakAttribute_Area_D {
            get {
                return ResourceManager.GetString("PeakAttribute_Area_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_AreaPercent {
            get {
                return ResourceManager.GetString("PeakAttribute_AreaPercent", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_AreaPercent_A {
            get {
                return ResourceManager.GetString("PeakAttribute_AreaPercent_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_AreaPercent_D {
            get {
                return ResourceManager.GetString("PeakAttribute_AreaPercent_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_AreaSumPercent {
            get {
                return ResourceManager.GetString("PeakAttribute_AreaSumPercent", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_AreaSumPercent_A {
            get {
                return ResourceManager.GetString("PeakAttribute_AreaSumPercent_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_AreaSumPercent_D {
            get {
                return ResourceManager.GetString("PeakAttribute_AreaSumPercent_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Base1End {
            get {
                return ResourceManager.GetString("PeakAttribute_Base1End", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Base1End_A {
            get {
                return ResourceManager.GetString("PeakAttribute_Base1End_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Base1End_D {
            get {
                return ResourceManager.GetString("PeakAttribute_Base1End_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Base1Start {
            get {
                return ResourceManager.GetString("PeakAttribute_Base1Start", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Base1Start_A {
            get {
                return ResourceManager.GetString("PeakAttribute_Base1Start_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Base1Start_D {
            get {
                return ResourceManager.GetString("PeakAttribute_Base1Start_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Base2End {
            get {
                return ResourceManager.GetString("PeakAttribute_Base2End", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Base2End_A {
            get {
                return ResourceManager.GetString("PeakAttribute_Base2End_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Base2End_D {
            get {
                return ResourceManager.GetString("PeakAttribute_Base2End_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Base2Start {
            get {
                return ResourceManager.GetString("PeakAttribute_Base2Start", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Base2Start_A {
            get {
                return ResourceManager.GetString("PeakAttribute_Base2Start_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Base2Start_D {
            get {
                return ResourceManager.GetString("PeakAttribute_Base2Start_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_BaselineAtCenterX {
            get {
                return ResourceManager.GetString("PeakAttribute_BaselineAtCenterX", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_BaselineAtCenterX_A {
            get {
                return ResourceManager.GetString("PeakAttribute_BaselineAtCenterX_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_BaselineAtCenterX_D {
            get {
                return ResourceManager.GetString("PeakAttribute_BaselineAtCenterX_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_BasePeakMass {
            get {
                return ResourceManager.GetString("PeakAttribute_BasePeakMass", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_BasePeakMass_D {
            get {
                return ResourceManager.GetString("PeakAttribute_BasePeakMass_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_CenterFlags {
            get {
                return ResourceManager.GetString("PeakAttribute_CenterFlags", resourceCulture);
            }
        }
    }
}
