namespace Agilent.MassSpectrometry.DataAnalysis {
    internal partial class Resources {
        internal static string ReportDestination_CSVFile {
            get {
                return ResourceManager.GetString("ReportDestination_CSVFile", resourceCulture);
            }
        }
        
        internal static string ReportDestination_EMFFile {
            get {
                return ResourceManager.GetString("ReportDestination_EMFFile", resourceCulture);
            }
        }
        
        internal static string ReportDestination_HTMLFile {
            get {
                return ResourceManager.GetString("ReportDestination_HTMLFile", resourceCulture);
            }
        }
        
        internal static string ReportDestination_MzDataFile {
            get {
                return ResourceManager.GetString("ReportDestination_MzDataFile", resourceCulture);
            }
        }
        
        internal static string ReportDestination_PDFFile {
            get {
                return ResourceManager.GetString("ReportDestination_PDFFile", resourceCulture);
            }
        }
        
        internal static string ReportDestination_Print {
            get {
                return ResourceManager.GetString("ReportDestination_Print", resourceCulture);
            }
        }
        
        internal static string ReportDestination_PrintPreview {
            get {
                return ResourceManager.GetString("ReportDestination_PrintPreview", resourceCulture);
            }
        }
        
        internal static string ReportDestination_XLSFile {
            get {
                return ResourceManager.GetString("ReportDestination_XLSFile", resourceCulture);
            }
        }
        
        internal static string ReportDestination_XMLFile {
            get {
                return ResourceManager.GetString("ReportDestination_XMLFile", resourceCulture);
            }
        }
        
        internal static string ReportFooter_CustomText {
            get {
                return ResourceManager.GetString("ReportFooter_CustomText", resourceCulture);
            }
        }
        
        internal static string ReportFooter_NoFooter {
            get {
                return ResourceManager.GetString("ReportFooter_NoFooter", resourceCulture);
            }
        }
        
        internal static string ReportFooter_PageNumber {
            get {
                return ResourceManager.GetString("ReportFooter_PageNumber", resourceCulture);
            }
        }
        
        internal static string ReportFooter_Unspecified {
            get {
                return ResourceManager.GetString("ReportFooter_Unspecified", resourceCulture);
            }
        }
        
        internal static string ReportOrientationType_Landscape {
            get {
                return ResourceManager.GetString("ReportOrientationType_Landscape", resourceCulture);
            }
        }
        
        internal static string ReportOrientationType_Portrait {
            get {
                return ResourceManager.GetString("ReportOrientationType_Portrait", resourceCulture);
            }
        }
        
        internal static string ReportStyleType_AcqMethod {
            get {
                return ResourceManager.GetString("ReportStyleType_AcqMethod", resourceCulture);
            }
        }
        
        internal static string ReportStyleType_AnalysisReport {
            get {
                return ResourceManager.GetString("ReportStyleType_AnalysisReport", resourceCulture);
            }
        }
        
        internal static string ReportStyleType_CompoundReport {
            get {
                return ResourceManager.GetString("ReportStyleType_CompoundReport", resourceCulture);
            }
        }
        
        internal static string ReportStyleType_DAMethod {
            get {
                return ResourceManager.GetString("ReportStyleType_DAMethod", resourceCulture);
            }
        }
        
        internal static string ReportStyleType_Graphic {
            get {
                return ResourceManager.GetString("ReportStyleType_Graphic", resourceCulture);
            }
        }
        
        internal static string ReportStyleType_MSTune {
            get {
                return ResourceManager.GetString("ReportStyleType_MSTune", resourceCulture);
            }
        }
        
        internal static string ReportStyleType_None {
            get {
                return ResourceManager.GetString("ReportStyleType_None", resourceCulture);
            }
        }
        
        internal static string ReportStyleType_Quant {
            get {
                return ResourceManager.GetString("ReportStyleType_Quant", resourceCulture);
            }
        }
        
        internal static string ReportStyleType_Table {
            get {
                return ResourceManager.GetString("ReportStyleType_Table", resourceCulture);
            }
        }
        
        internal static string ReportStyleType_User {
            get {
                return ResourceManager.GetString("ReportStyleType_User", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AAonCTerm {
            get {
                return ResourceManager.GetString("ResultAttribute_AAonCTerm", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AAonCTerm_A {
            get {
                return ResourceManager.GetString("ResultAttribute_AAonCTerm_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AAonCTerm_D {
            get {
                return ResourceManager.GetString("ResultAttribute_AAonCTerm_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AAonNTerm {
            get {
                return ResourceManager.GetString("ResultAttribute_AAonNTerm", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AAonNTerm_A {
            get {
                return ResourceManager.GetString("ResultAttribute_AAonNTerm_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AAonNTerm_D {
            get {
                return ResourceManager.GetString("ResultAttribute_AAonNTerm_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AbsoluteValue {
            get {
                return ResourceManager.GetString("ResultAttribute_AbsoluteValue", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AbsoluteValue_A {
            get {
                return ResourceManager.GetString("ResultAttribute_AbsoluteValue_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AbsoluteValue_D {
            get {
                return ResourceManager.GetString("ResultAttribute_AbsoluteValue_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Abundance {
            get {
                return ResourceManager.GetString("ResultAttribute_Abundance", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Abundance_A {
            get {
                return ResourceManager.GetString("ResultAttribute_Abundance_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Abundance_D {
            get {
                return ResourceManager.GetString("ResultAttribute_Abundance_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AbundanceRatio {
            get {
                return ResourceManager.GetString("ResultAttribute_AbundanceRatio", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AbundanceRatio_A {
            get {
                return ResourceManager.GetString("ResultAttribute_AbundanceRatio_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AbundanceRatio_D {
            get {
                return ResourceManager.GetString("ResultAttribute_AbundanceRatio_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AccumulationTime {
            get {
                return ResourceManager.GetString("ResultAttribute_AccumulationTime", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AcqMethodMatchScore {
            get {
                return ResourceManager.GetString("ResultAttribute_AcqMethodMatchScore", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AcqMethodMatchScore_A {
            get {
                return ResourceManager.GetString("ResultAttribute_AcqMethodMatchScore_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AcqMethodMatchScore_D {
            get {
                return ResourceManager.GetString("ResultAttribute_AcqMethodMatchScore_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AcqMethodPrecursor {
            get {
                return ResourceManager.GetString("ResultAttribute_AcqMethodPrecursor", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AcqMethodPrecursor_A {
            get {
                return ResourceManager.GetString("ResultAttribute_AcqMethodPrecursor_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AcqMethodPrecursor_D {
            get {
                return ResourceManager.GetString("ResultAttribute_AcqMethodPrecursor_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AcqMethodProduct {
            get {
                return ResourceManager.GetString("ResultAttribute_AcqMethodProduct", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AcqMethodProduct_A {
            get {
                return ResourceManager.GetString("ResultAttribute_AcqMethodProduct_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AcqMethodProduct_D {
            get {
                return ResourceManager.GetString("ResultAttribute_AcqMethodProduct_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AgilentId {
            get {
                return ResourceManager.GetString("ResultAttribute_AgilentId", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AlgorithmName {
            get {
                return ResourceManager.GetString("ResultAttribute_AlgorithmName", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AlgorithmName_A {
            get {
                return ResourceManager.GetString("ResultAttribute_AlgorithmName_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AlgorithmName_D {
            get {
                return ResourceManager.GetString("ResultAttribute_AlgorithmName_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AnalysisPass {
            get {
                return ResourceManager.GetString("ResultAttribute_AnalysisPass", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AnalysisPass_A {
            get {
                return ResourceManager.GetString("ResultAttribute_AnalysisPass_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AnalysisPass_D {
            get {
                return ResourceManager.GetString("ResultAttribute_AnalysisPass_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AnchorFlag {
            get {
                return ResourceManager.GetString("ResultAttribute_AnchorFlag", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AnchorFlag_A {
            get {
                return ResourceManager.GetString("ResultAttribute_AnchorFlag_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AnchorFlag_D {
            get {
                return ResourceManager.GetString("ResultAttribute_AnchorFlag_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Area {
            get {
                return ResourceManager.GetString("ResultAttribute_Area", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Area_A {
            get {
                return ResourceManager.GetString("ResultAttribute_Area_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Area_D {
            get {
                return ResourceManager.GetString("ResultAttribute_Area_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AreaPercent {
            get {
                return ResourceManager.GetString("ResultAttribute_AreaPercent", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AreaPercent_A {
            get {
                return ResourceManager.GetString("ResultAttribute_AreaPercent_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AreaPercent_D {
            get {
                return ResourceManager.GetString("ResultAttribute_AreaPercent_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AreaSumPercent {
            get {
                return ResourceManager.GetString("ResultAttribute_AreaSumPercent", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AreaSumPercent_A {
            get {
                return ResourceManager.GetString("ResultAttribute_AreaSumPercent_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AreaSumPercent_D {
            get {
                return ResourceManager.GetString("ResultAttribute_AreaSumPercent_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AverageMass {
            get {
                return ResourceManager.GetString("ResultAttribute_AverageMass", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AverageMass_A {
            get {
                return ResourceManager.GetString("ResultAttribute_AverageMass_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AverageMass_D {
            get {
                return ResourceManager.GetString("ResultAttribute_AverageMass_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AverageRetentionTime {
            get {
                return ResourceManager.GetString("ResultAttribute_AverageRetentionTime", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AverageRetentionTime_A {
            get {
                return ResourceManager.GetString("ResultAttribute_AverageRetentionTime_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AverageRetentionTime_D {
            get {
                return ResourceManager.GetString("ResultAttribute_AverageRetentionTime_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AvgColeutionScore {
            get {
                return ResourceManager.GetString("ResultAttribute_AvgColeutionScore", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AvgColeutionScore_A {
            get {
                return ResourceManager.GetString("ResultAttribute_AvgColeutionScore_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_AvgColeutionScore_D {
            get {
                return ResourceManager.GetString("ResultAttribute_AvgColeutionScore_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Base1End {
            get {
                return ResourceManager.GetString("ResultAttribute_Base1End", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Base1End_A {
            get {
                return ResourceManager.GetString("ResultAttribute_Base1End_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Base1End_D {
            get {
                return ResourceManager.GetString("ResultAttribute_Base1End_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Base1Start {
            get {
                return ResourceManager.GetString("ResultAttribute_Base1Start", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Base1Start_A {
            get {
                return ResourceManager.GetString("ResultAttribute_Base1Start_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Base1Start_D {
            get {
                return ResourceManager.GetString("ResultAttribute_Base1Start_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Base2End {
            get {
                return ResourceManager.GetString("ResultAttribute_Base2End", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Base2End_A {
            get {
                return ResourceManager.GetString("ResultAttribute_Base2End_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Base2End_D {
            get {
                return ResourceManager.GetString("ResultAttribute_Base2End_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Base2Start {
            get {
                return ResourceManager.GetString("ResultAttribute_Base2Start", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Base2Start_A {
            get {
                return ResourceManager.GetString("ResultAttribute_Base2Start_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Base2Start_D {
            get {
                return ResourceManager.GetString("ResultAttribute_Base2Start_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BaselineAtCenterX {
            get {
                return ResourceManager.GetString("ResultAttribute_BaselineAtCenterX", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BaselineOffset {
            get {
                return ResourceManager.GetString("ResultAttribute_BaselineOffset", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BaselineOffset_A {
            get {
                return ResourceManager.GetString("ResultAttribute_BaselineOffset_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BaselineOffset_D {
            get {
                return ResourceManager.GetString("ResultAttribute_BaselineOffset_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BaselinePoints {
            get {
                return ResourceManager.GetString("ResultAttribute_BaselinePoints", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BaselinePoints_A {
            get {
                return ResourceManager.GetString("ResultAttribute_BaselinePoints_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BaselinePoints_D {
            get {
                return ResourceManager.GetString("ResultAttribute_BaselinePoints_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BaselineStandardDeviation {
            get {
                return ResourceManager.GetString("ResultAttribute_BaselineStandardDeviation", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BaselineStandardDeviation_A {
            get {
                return ResourceManager.GetString("ResultAttribute_BaselineStandardDeviation_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BaselineStandardDeviation_D {
            get {
                return ResourceManager.GetString("ResultAttribute_BaselineStandardDeviation_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BaselineType {
            get {
                return ResourceManager.GetString("ResultAttribute_BaselineType", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BaselineType_A {
            get {
                return ResourceManager.GetString("ResultAttribute_BaselineType_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BaselineType_D {
            get {
                return ResourceManager.GetString("ResultAttribute_BaselineType_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BasePeakMz {
            get {
                return ResourceManager.GetString("ResultAttribute_BasePeakMz", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BasePeakMz_A {
            get {
                return ResourceManager.GetString("ResultAttribute_BasePeakMz_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BasePeakMz_D {
            get {
                return ResourceManager.GetString("ResultAttribute_BasePeakMz_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Best {
            get {
                return ResourceManager.GetString("ResultAttribute_Best", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioCombinedScore {
            get {
                return ResourceManager.GetString("ResultAttribute_BioCombinedScore", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioCombinedScore_A {
            get {
                return ResourceManager.GetString("ResultAttribute_BioCombinedScore_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioCombinedScore_D {
            get {
                return ResourceManager.GetString("ResultAttribute_BioCombinedScore_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioConfirmMatchScore {
            get {
                return ResourceManager.GetString("ResultAttribute_BioConfirmMatchScore", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioConfirmMatchScore_A {
            get {
                return ResourceManager.GetString("ResultAttribute_BioConfirmMatchScore_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioConfirmMatchScore_D {
            get {
                return ResourceManager.GetString("ResultAttribute_BioConfirmMatchScore_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioHitBestMSMSScore {
            get {
                return ResourceManager.GetString("ResultAttribute_BioHitBestMSMSScore", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioHitBestMSMSScore_A {
            get {
                return ResourceManager.GetString("ResultAttribute_BioHitBestMSMSScore_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioHitBestMSMSScore_D {
            get {
                return ResourceManager.GetString("ResultAttribute_BioHitBestMSMSScore_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioMatchDeltaMass {
            get {
                return ResourceManager.GetString("ResultAttribute_BioMatchDeltaMass", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioMatchDeltaMass_A {
            get {
                return ResourceManager.GetString("ResultAttribute_BioMatchDeltaMass_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioMatchDeltaMass_D {
            get {
                return ResourceManager.GetString("ResultAttribute_BioMatchDeltaMass_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioMatchDeltaPPM {
            get {
                return ResourceManager.GetString("ResultAttribute_BioMatchDeltaPPM", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioMatchDeltaPPM_A {
            get {
                return ResourceManager.GetString("ResultAttribute_BioMatchDeltaPPM_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioMatchDeltaPPM_D {
            get {
                return ResourceManager.GetString("ResultAttribute_BioMatchDeltaPPM_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioMatchHitCount {
            get {
                return ResourceManager.GetString("ResultAttribute_BioMatchHitCount", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioMatchHitCount_A {
            get {
                return ResourceManager.GetString("ResultAttribute_BioMatchHitCount_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioMatchHitCount_D {
            get {
                return ResourceManager.GetString("ResultAttribute_BioMatchHitCount_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioMSMSScore {
            get {
                return ResourceManager.GetString("ResultAttribute_BioMSMSScore", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioMSMSScore_A {
            get {
                return ResourceManager.GetString("ResultAttribute_BioMSMSScore_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BioMSMSScore_D {
            get {
                return ResourceManager.GetString("ResultAttribute_BioMSMSScore_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BIonCount {
            get {
                return ResourceManager.GetString("ResultAttribute_BIonCount", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BIonCount_A {
            get {
                return ResourceManager.GetString("ResultAttribute_BIonCount_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_BIonCount_D {
            get {
                return ResourceManager.GetString("ResultAttribute_BIonCount_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CalculatedHeight {
            get {
                return ResourceManager.GetString("ResultAttribute_CalculatedHeight", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CalculatedHeight_A {
            get {
                return ResourceManager.GetString("ResultAttribute_CalculatedHeight_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CalculatedHeight_D {
            get {
                return ResourceManager.GetString("ResultAttribute_CalculatedHeight_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CalculatedHeightPercent {
            get {
                return ResourceManager.GetString("ResultAttribute_CalculatedHeightPercent", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CalculatedHeightPercent_A {
            get {
                return ResourceManager.GetString("ResultAttribute_CalculatedHeightPercent_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CalculatedHeightPercent_D {
            get {
                return ResourceManager.GetString("ResultAttribute_CalculatedHeightPercent_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CalculatedHeightSumPercent {
            get {
                return ResourceManager.GetString("ResultAttribute_CalculatedHeightSumPercent", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CalculatedHeightSumPercent_A {
            get {
                return ResourceManager.GetString("ResultAttribute_CalculatedHeightSumPercent_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CalculatedHeightSumPercent_D {
            get {
                return ResourceManager.GetString("ResultAttribute_CalculatedHeightSumPercent_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CalculatedMass {
            get {
                return ResourceManager.GetString("ResultAttribute_CalculatedMass", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CalculatedMass_A {
            get {
                return ResourceManager.GetString("ResultAttribute_CalculatedMass_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CalculatedMass_D {
            get {
                return ResourceManager.GetString("ResultAttribute_CalculatedMass_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CalculatedMz {
            get {
                return ResourceManager.GetString("ResultAttribute_CalculatedMz", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CalculatedMz_A {
            get {
                return ResourceManager.GetString("ResultAttribute_CalculatedMz_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CalculatedMz_D {
            get {
                return ResourceManager.GetString("ResultAttribute_CalculatedMz_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CapacityFactor {
            get {
                return ResourceManager.GetString("ResultAttribute_CapacityFactor", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CasId {
            get {
                return ResourceManager.GetString("ResultAttribute_CasId", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Center2D {
            get {
                return ResourceManager.GetString("ResultAttribute_Center2D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CenterX {
            get {
                return ResourceManager.GetString("ResultAttribute_CenterX", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Chain {
            get {
                return ResourceManager.GetString("ResultAttribute_Chain", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Chain_A {
            get {
                return ResourceManager.GetString("ResultAttribute_Chain_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Chain_D {
            get {
                return ResourceManager.GetString("ResultAttribute_Chain_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ChainID {
            get {
                return ResourceManager.GetString("ResultAttribute_ChainID", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ChainID_A {
            get {
                return ResourceManager.GetString("ResultAttribute_ChainID_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ChainID_D {
            get {
                return ResourceManager.GetString("ResultAttribute_ChainID_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Charge {
            get {
                return ResourceManager.GetString("ResultAttribute_Charge", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Charge_A {
            get {
                return ResourceManager.GetString("ResultAttribute_Charge_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Charge_D {
            get {
                return ResourceManager.GetString("ResultAttribute_Charge_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ChargeState {
            get {
                return ResourceManager.GetString("ResultAttribute_ChargeState", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ChargeState_A {
            get {
                return ResourceManager.GetString("ResultAttribute_ChargeState_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_ChargeState_D {
            get {
                return ResourceManager.GetString("ResultAttribute_ChargeState_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CoelutionScore {
            get {
                return ResourceManager.GetString("ResultAttribute_CoelutionScore", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CoelutionScore_A {
            get {
                return ResourceManager.GetString("ResultAttribute_CoelutionScore_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CoelutionScore_D {
            get {
                return ResourceManager.GetString("ResultAttribute_CoelutionScore_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CollisionEnergy {
            get {
                return ResourceManager.GetString("ResultAttribute_CollisionEnergy", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CollisionEnergy_A {
            get {
                return ResourceManager.GetString("ResultAttribute_CollisionEnergy_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CollisionEnergy_D {
            get {
                return ResourceManager.GetString("ResultAttribute_CollisionEnergy_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Color {
            get {
                return ResourceManager.GetString("ResultAttribute_Color", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Color_A {
            get {
                return ResourceManager.GetString("ResultAttribute_Color_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Color_D {
            get {
                return ResourceManager.GetString("ResultAttribute_Color_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CommonHitCount {
            get {
                return ResourceManager.GetString("ResultAttribute_CommonHitCount", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CompoundId {
            get {
                return ResourceManager.GetString("ResultAttribute_CompoundId", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CompoundList {
            get {
                return ResourceManager.GetString("ResultAttribute_CompoundList", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CompoundName {
            get {
                return ResourceManager.GetString("ResultAttribute_CompoundName", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CompoundName_A {
            get {
                return ResourceManager.GetString("ResultAttribute_CompoundName_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CompoundName_D {
            get {
                return ResourceManager.GetString("ResultAttribute_CompoundName_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CompoundNumber {
            get {
                return ResourceManager.GetString("ResultAttribute_CompoundNumber", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CompoundNumber_A {
            get {
                return ResourceManager.GetString("ResultAttribute_CompoundNumber_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CompoundNumber_D {
            get {
                return ResourceManager.GetString("ResultAttribute_CompoundNumber_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_Coverage {
            get {
                return ResourceManager.GetString("ResultAttribute_Coverage", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CpdsInGroup {
            get {
                return ResourceManager.GetString("ResultAttribute_CpdsInGroup", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CpdsInGroup_A {
            get {
                return ResourceManager.GetString("ResultAttribute_CpdsInGroup_A", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CpdsInGroup_D {
            get {
                return ResourceManager.GetString("ResultAttribute_CpdsInGroup_D", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_CrossScore {
            get {
                return ResourceManager.GetString("ResultAttribute_CrossScore", resourceCulture);
            }
        }
        
        internal static string ResultAttribute_DatabaseName {
            get {
                return ResourceManager.GetString("ResultAttribute_DatabaseName", resourceCulture);
            }
        }
    }
}
