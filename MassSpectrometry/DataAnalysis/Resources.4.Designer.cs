namespace Agilent.MassSpectrometry.DataAnalysis {
    internal partial class Resources {
        
        internal static string PeakAttribute_CenterFlags_D {
            get {
                return ResourceManager.GetString("PeakAttribute_CenterFlags_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_CenterX {
            get {
                return ResourceManager.GetString("PeakAttribute_CenterX", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_CenterX_A_AcqTime {
            get {
                return ResourceManager.GetString("PeakAttribute_CenterX_A_AcqTime", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_CenterX_A_MassToCharge {
            get {
                return ResourceManager.GetString("PeakAttribute_CenterX_A_MassToCharge", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_CenterX_D_AcqTime {
            get {
                return ResourceManager.GetString("PeakAttribute_CenterX_D_AcqTime", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_CenterX_D_MassToCharge {
            get {
                return ResourceManager.GetString("PeakAttribute_CenterX_D_MassToCharge", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_CenterX_N_AcqTime {
            get {
                return ResourceManager.GetString("PeakAttribute_CenterX_N_AcqTime", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_CenterX_N_MassToCharge {
            get {
                return ResourceManager.GetString("PeakAttribute_CenterX_N_MassToCharge", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_CenterY {
            get {
                return ResourceManager.GetString("PeakAttribute_CenterY", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_CenterY_A_AcqTime {
            get {
                return ResourceManager.GetString("PeakAttribute_CenterY_A_AcqTime", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_CenterY_A_MassToCharge {
            get {
                return ResourceManager.GetString("PeakAttribute_CenterY_A_MassToCharge", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_CenterY_D {
            get {
                return ResourceManager.GetString("PeakAttribute_CenterY_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_CenterY_N_AcqTime {
            get {
                return ResourceManager.GetString("PeakAttribute_CenterY_N_AcqTime", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_CenterY_N_MassToCharge {
            get {
                return ResourceManager.GetString("PeakAttribute_CenterY_N_MassToCharge", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_ChargeState {
            get {
                return ResourceManager.GetString("PeakAttribute_ChargeState", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_ChargeState_A {
            get {
                return ResourceManager.GetString("PeakAttribute_ChargeState_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_ChargeState_D {
            get {
                return ResourceManager.GetString("PeakAttribute_ChargeState_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Color {
            get {
                return ResourceManager.GetString("PeakAttribute_Color", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Color_D {
            get {
                return ResourceManager.GetString("PeakAttribute_Color_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_EndBaselineY {
            get {
                return ResourceManager.GetString("PeakAttribute_EndBaselineY", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_EndBaselineY_A {
            get {
                return ResourceManager.GetString("PeakAttribute_EndBaselineY_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_EndBaselineY_D {
            get {
                return ResourceManager.GetString("PeakAttribute_EndBaselineY_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_EndFlags {
            get {
                return ResourceManager.GetString("PeakAttribute_EndFlags", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_EndFlags_D {
            get {
                return ResourceManager.GetString("PeakAttribute_EndFlags_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_EndIndex {
            get {
                return ResourceManager.GetString("PeakAttribute_EndIndex", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_EndIndex_A {
            get {
                return ResourceManager.GetString("PeakAttribute_EndIndex_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_EndIndex_D {
            get {
                return ResourceManager.GetString("PeakAttribute_EndIndex_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_EndIndex_N {
            get {
                return ResourceManager.GetString("PeakAttribute_EndIndex_N", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_EndX {
            get {
                return ResourceManager.GetString("PeakAttribute_EndX", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_EndX_A {
            get {
                return ResourceManager.GetString("PeakAttribute_EndX_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_EndX_D {
            get {
                return ResourceManager.GetString("PeakAttribute_EndX_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_EndY {
            get {
                return ResourceManager.GetString("PeakAttribute_EndY", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_EndY_A {
            get {
                return ResourceManager.GetString("PeakAttribute_EndY_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_EndY_D {
            get {
                return ResourceManager.GetString("PeakAttribute_EndY_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Height {
            get {
                return ResourceManager.GetString("PeakAttribute_Height", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Height_A {
            get {
                return ResourceManager.GetString("PeakAttribute_Height_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Height_D {
            get {
                return ResourceManager.GetString("PeakAttribute_Height_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_HeightPercent {
            get {
                return ResourceManager.GetString("PeakAttribute_HeightPercent", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_HeightPercent_A {
            get {
                return ResourceManager.GetString("PeakAttribute_HeightPercent_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_HeightPercent_D {
            get {
                return ResourceManager.GetString("PeakAttribute_HeightPercent_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_MaxMergeHeight {
            get {
                return ResourceManager.GetString("PeakAttribute_MaxMergeHeight", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_MaxMergeHeight_A {
            get {
                return ResourceManager.GetString("PeakAttribute_MaxMergeHeight_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_MaxMergeHeight_D {
            get {
                return ResourceManager.GetString("PeakAttribute_MaxMergeHeight_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_MergedPeakCount {
            get {
                return ResourceManager.GetString("PeakAttribute_MergedPeakCount", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_MergedPeakCount_A {
            get {
                return ResourceManager.GetString("PeakAttribute_MergedPeakCount_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_MergedPeakCount_D {
            get {
                return ResourceManager.GetString("PeakAttribute_MergedPeakCount_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_MfApexIndex {
            get {
                return ResourceManager.GetString("PeakAttribute_MfApexIndex", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_MfApexIndex_D {
            get {
                return ResourceManager.GetString("PeakAttribute_MfApexIndex_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Name {
            get {
                return ResourceManager.GetString("PeakAttribute_Name", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Name_D {
            get {
                return ResourceManager.GetString("PeakAttribute_Name_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_None {
            get {
                return ResourceManager.GetString("PeakAttribute_None", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_NormalizedHeightPct {
            get {
                return ResourceManager.GetString("PeakAttribute_NormalizedHeightPct", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_NormalizedHeightPct_A {
            get {
                return ResourceManager.GetString("PeakAttribute_NormalizedHeightPct_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_NormalizedHeightPct_D {
            get {
                return ResourceManager.GetString("PeakAttribute_NormalizedHeightPct_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_PeakErrorFlags {
            get {
                return ResourceManager.GetString("PeakAttribute_PeakErrorFlags", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_PeakErrorFlags_D {
            get {
                return ResourceManager.GetString("PeakAttribute_PeakErrorFlags_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_PeakNumber {
            get {
                return ResourceManager.GetString("PeakAttribute_PeakNumber", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_PeakNumber_A {
            get {
                return ResourceManager.GetString("PeakAttribute_PeakNumber_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_PeakNumber_D {
            get {
                return ResourceManager.GetString("PeakAttribute_PeakNumber_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_PeakQuality {
            get {
                return ResourceManager.GetString("PeakAttribute_PeakQuality", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_PeakQuality_D {
            get {
                return ResourceManager.GetString("PeakAttribute_PeakQuality_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_PeakStatus {
            get {
                return ResourceManager.GetString("PeakAttribute_PeakStatus", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_PeakStatus_A {
            get {
                return ResourceManager.GetString("PeakAttribute_PeakStatus_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_PeakStatus_D_AcqTime {
            get {
                return ResourceManager.GetString("PeakAttribute_PeakStatus_D_AcqTime", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_PeakStatus_D_MassToCharge {
            get {
                return ResourceManager.GetString("PeakAttribute_PeakStatus_D_MassToCharge", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Resolution {
            get {
                return ResourceManager.GetString("PeakAttribute_Resolution", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Resolution_A {
            get {
                return ResourceManager.GetString("PeakAttribute_Resolution_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Resolution_D {
            get {
                return ResourceManager.GetString("PeakAttribute_Resolution_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_SignalToNoise {
            get {
                return ResourceManager.GetString("PeakAttribute_SignalToNoise", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_SignalToNoise_A {
            get {
                return ResourceManager.GetString("PeakAttribute_SignalToNoise_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_SignalToNoise_D {
            get {
                return ResourceManager.GetString("PeakAttribute_SignalToNoise_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_SourceName {
            get {
                return ResourceManager.GetString("PeakAttribute_SourceName", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_SourceName_D {
            get {
                return ResourceManager.GetString("PeakAttribute_SourceName_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_StartBaselineY {
            get {
                return ResourceManager.GetString("PeakAttribute_StartBaselineY", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_StartBaselineY_A {
            get {
                return ResourceManager.GetString("PeakAttribute_StartBaselineY_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_StartBaselineY_D {
            get {
                return ResourceManager.GetString("PeakAttribute_StartBaselineY_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_StartFlags {
            get {
                return ResourceManager.GetString("PeakAttribute_StartFlags", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_StartFlags_D {
            get {
                return ResourceManager.GetString("PeakAttribute_StartFlags_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_StartIndex {
            get {
                return ResourceManager.GetString("PeakAttribute_StartIndex", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_StartIndex_A {
            get {
                return ResourceManager.GetString("PeakAttribute_StartIndex_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_StartIndex_D {
            get {
                return ResourceManager.GetString("PeakAttribute_StartIndex_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_StartIndex_N {
            get {
                return ResourceManager.GetString("PeakAttribute_StartIndex_N", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_StartX {
            get {
                return ResourceManager.GetString("PeakAttribute_StartX", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_StartX_A {
            get {
                return ResourceManager.GetString("PeakAttribute_StartX_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_StartX_D {
            get {
                return ResourceManager.GetString("PeakAttribute_StartX_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_StartY {
            get {
                return ResourceManager.GetString("PeakAttribute_StartY", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_StartY_A {
            get {
                return ResourceManager.GetString("PeakAttribute_StartY_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_StartY_D {
            get {
                return ResourceManager.GetString("PeakAttribute_StartY_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Symmetry {
            get {
                return ResourceManager.GetString("PeakAttribute_Symmetry", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Symmetry_D {
            get {
                return ResourceManager.GetString("PeakAttribute_Symmetry_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Width {
            get {
                return ResourceManager.GetString("PeakAttribute_Width", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Width_A {
            get {
                return ResourceManager.GetString("PeakAttribute_Width_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_Width_D {
            get {
                return ResourceManager.GetString("PeakAttribute_Width_D", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_WidthAtHeightPct {
            get {
                return ResourceManager.GetString("PeakAttribute_WidthAtHeightPct", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_WidthAtHeightPct_A {
            get {
                return ResourceManager.GetString("PeakAttribute_WidthAtHeightPct_A", resourceCulture);
            }
        }
        
        internal static string PeakAttribute_WidthAtHeightPct_D {
            get {
                return ResourceManager.GetString("PeakAttribute_WidthAtHeightPct_D", resourceCulture);
            }
        }
        
        internal static string PeakErrorFlags_AreaProblem {
            get {
                return ResourceManager.GetString("PeakErrorFlags_AreaProblem", resourceCulture);
            }
        }
        
        internal static string PeakErrorFlags_BaselineProblem {
            get {
                return ResourceManager.GetString("PeakErrorFlags_BaselineProblem", resourceCulture);
            }
        }
        
        internal static string PeakErrorFlags_HeightProblem {
            get {
                return ResourceManager.GetString("PeakErrorFlags_HeightProblem", resourceCulture);
            }
        }
        
        internal static string PeakErrorFlags_InterferenceProblem {
            get {
                return ResourceManager.GetString("PeakErrorFlags_InterferenceProblem", resourceCulture);
            }
        }
        
        internal static string PeakErrorFlags_MergeProblem {
            get {
                return ResourceManager.GetString("PeakErrorFlags_MergeProblem", resourceCulture);
            }
        }
        
        internal static string PeakErrorFlags_NoProblem {
            get {
                return ResourceManager.GetString("PeakErrorFlags_NoProblem", resourceCulture);
            }
        }
        
        internal static string PeakErrorFlags_SeriousProblem {
            get {
                return ResourceManager.GetString("PeakErrorFlags_SeriousProblem", resourceCulture);
            }
        }
        
        internal static string PeakErrorFlags_Spiky {
            get {
                return ResourceManager.GetString("PeakErrorFlags_Spiky", resourceCulture);
            }
        }
        
        internal static string PeakErrorFlags_SymmetryProblem {
            get {
                return ResourceManager.GetString("PeakErrorFlags_SymmetryProblem", resourceCulture);
            }
        }
        
        internal static string PeakErrorFlags_ThresholdedDataProblem {
            get {
                return ResourceManager.GetString("PeakErrorFlags_ThresholdedDataProblem", resourceCulture);
            }
        }
        
        internal static string PeakErrorFlags_WidthProblem {
            get {
                return ResourceManager.GetString("PeakErrorFlags_WidthProblem", resourceCulture);
            }
        }
        
        internal static string PeakFillStyle_None {
            get {
                return ResourceManager.GetString("PeakFillStyle_None", resourceCulture);
            }
        }
        
        internal static string PeakFillStyle_Solid {
            get {
                return ResourceManager.GetString("PeakFillStyle_Solid", resourceCulture);
            }
        }
        
        internal static string PeakFillStyle_Translucent {
            get {
                return ResourceManager.GetString("PeakFillStyle_Translucent", resourceCulture);
            }
        }
        
        internal static string PeakFilterType_DisplayThreshold {
            get {
                return ResourceManager.GetString("PeakFilterType_DisplayThreshold", resourceCulture);
            }
        }
        
        internal static string PeakFilterType_MaximumCount {
            get {
                return ResourceManager.GetString("PeakFilterType_MaximumCount", resourceCulture);
            }
        }
        
        internal static string PeakFilterType_PeakArea {
            get {
                return ResourceManager.GetString("PeakFilterType_PeakArea", resourceCulture);
            }
        }
        
        internal static string PeakFilterType_PeakAreaAbsThreshold {
            get {
                return ResourceManager.GetString("PeakFilterType_PeakAreaAbsThreshold", resourceCulture);
            }
        }
        
        internal static string PeakFilterType_PeakAreaPctThreshold {
            get {
                return ResourceManager.GetString("PeakFilterType_PeakAreaPctThreshold", resourceCulture);
            }
        }
        
        internal static string PeakFilterType_PeakHeight {
            get {
                return ResourceManager.GetString("PeakFilterType_PeakHeight", resourceCulture);
            }
        }
        
        internal static string PeakFilterType_PeakHeightAbsThreshold {
            get {
                return ResourceManager.GetString("PeakFilterType_PeakHeightAbsThreshold", resourceCulture);
            }
        }
        
        internal static string PeakFilterType_PeakHeightPctThreshold {
            get {
                return ResourceManager.GetString("PeakFilterType_PeakHeightPctThreshold", resourceCulture);
            }
        }
        
        internal static string PeakFilterType_SignalToNoiseThreshold {
            get {
                return ResourceManager.GetString("PeakFilterType_SignalToNoiseThreshold", resourceCulture);
            }
        }
        
        internal static string PeakFilterType_SNR {
            get {
                return ResourceManager.GetString("PeakFilterType_SNR", resourceCulture);
            }
        }
        
        internal static string PeakFilterType_Unspecified {
            get {
                return ResourceManager.GetString("PeakFilterType_Unspecified", resourceCulture);
            }
        }
        
        internal static string PeakFlags_AreaSum {
            get {
                return ResourceManager.GetString("PeakFlags_AreaSum", resourceCulture);
            }
        }
        
        internal static string PeakFlags_Manual {
            get {
                return ResourceManager.GetString("PeakFlags_Manual", resourceCulture);
            }
        }
        
        internal static string PeakFlags_Negative {
            get {
                return ResourceManager.GetString("PeakFlags_Negative", resourceCulture);
            }
        }
        
        internal static string PeakFlags_NoFlags {
            get {
                return ResourceManager.GetString("PeakFlags_NoFlags", resourceCulture);
            }
        }
        
        internal static string PeakFlags_Normal {
            get {
                return ResourceManager.GetString("PeakFlags_Normal", resourceCulture);
            }
        }
        
        internal static string PeakFlags_Solvent {
            get {
                return ResourceManager.GetString("PeakFlags_Solvent", resourceCulture);
            }
        }
        
        internal static string PeakFlags_TangentSkim {
            get {
                return ResourceManager.GetString("PeakFlags_TangentSkim", resourceCulture);
            }
        }
        
        internal static string PeakHighlightAnnotations_Arrow {
            get {
                return ResourceManager.GetString("PeakHighlightAnnotations_Arrow", resourceCulture);
            }
        }
        
        internal static string PeakHighlightAnnotations_Bold {
            get {
                return ResourceManager.GetString("PeakHighlightAnnotations_Bold", resourceCulture);
            }
        }
        
        internal static string PeakHighlightAnnotations_Lines {
            get {
                return ResourceManager.GetString("PeakHighlightAnnotations_Lines", resourceCulture);
            }
        }
        
        internal static string PeakHighlightAnnotations_None {
            get {
                return ResourceManager.GetString("PeakHighlightAnnotations_None", resourceCulture);
            }
        }
        
        internal static string PeakLocationType_Centroid {
            get {
                return ResourceManager.GetString("PeakLocationType_Centroid", resourceCulture);
            }
        }
        
        internal static string PeakLocationType_Top {
            get {
                return ResourceManager.GetString("PeakLocationType_Top", resourceCulture);
            }
        }
        
        internal static string PeakSpectrumDataType_MS {
            get {
                return ResourceManager.GetString("PeakSpectrumDataType_MS", resourceCulture);
            }
        }
        
        internal static string PeakSpectrumDataType_MSMS {
            get {
                return ResourceManager.GetString("PeakSpectrumDataType_MSMS", resourceCulture);
            }
        }
        
        internal static string PeakSpectrumDataType_Unspecified {
            get {
                return ResourceManager.GetString("PeakSpectrumDataType_Unspecified", resourceCulture);
            }
        }
        
        internal static string PeakSpectrumDataType_UV {
            get {
                return ResourceManager.GetString("PeakSpectrumDataType_UV", resourceCulture);
            }
        }
        
        internal static string PeakStatus_Accepted {
            get {
                return ResourceManager.GetString("PeakStatus_Accepted", resourceCulture);
            }
        }
        
        internal static string PeakStatus_All {
            get {
                return ResourceManager.GetString("PeakStatus_All", resourceCulture);
            }
        }
        
        internal static string PeakStatus_Inspect {
            get {
                return ResourceManager.GetString("PeakStatus_Inspect", resourceCulture);
            }
        }
        
        internal static string PeakStatus_Rejected {
            get {
                return ResourceManager.GetString("PeakStatus_Rejected", resourceCulture);
            }
        }
        
        internal static string PeakStatus_Unspecified {
            get {
                return ResourceManager.GetString("PeakStatus_Unspecified", resourceCulture);
            }
        }
        
        internal static string PeakUtilities_AllowedUSP {
            get {
                return ResourceManager.GetString("PeakUtilities_AllowedUSP", resourceCulture);
            }
        }
        
        internal static string PeakUtilities_ArgumentValid {
            get {
                return ResourceManager.GetString("PeakUtilities_ArgumentValid", resourceCulture);
            }
        }
        
        internal static string PeakUtilities_PeakNotCompuForPharmacop {
            get {
                return ResourceManager.GetString("PeakUtilities_PeakNotCompuForPharmacop", resourceCulture);
            }
        }
        
        internal static string PeakUtilities_PlateNotCompuForPharmacop {
            get {
                return ResourceManager.GetString("PeakUtilities_PlateNotCompuForPharmacop", resourceCulture);
            }
        }
        
        internal static string PeakUtilities_SymmetryNotCompuForPharmacop {
            get {
                return ResourceManager.GetString("PeakUtilities_SymmetryNotCompuForPharmacop", resourceCulture);
            }
        }
        
        internal static string PeakWidthFilter_HalfTheoreticalWidth {
            get {
                return ResourceManager.GetString("PeakWidthFilter_HalfTheoreticalWidth", resourceCulture);
            }
        }
        
        internal static string PeakWidthFilter_TheoreticalWidth {
            get {
                return ResourceManager.GetString("PeakWidthFilter_TheoreticalWidth", resourceCulture);
            }
        }
        
        internal static string PeakWidthFilter_Uncertainty {
            get {
                return ResourceManager.GetString("PeakWidthFilter_Uncertainty", resourceCulture);
            }
        }
        
        internal static string PeakWidthFilter_Unspecified {
            get {
                return ResourceManager.GetString("PeakWidthFilter_Unspecified", resourceCulture);
            }
        }
        
        internal static string Pharmacopoeia_BP {
            get {
                return ResourceManager.GetString("Pharmacopoeia_BP", resourceCulture);
            }
        }
        
        internal static string Pharmacopoeia_DAB {
            get {
                return ResourceManager.GetString("Pharmacopoeia_DAB", resourceCulture);
            }
        }
        
        internal static string Pharmacopoeia_EP {
            get {
                return ResourceManager.GetString("Pharmacopoeia_EP", resourceCulture);
            }
        }
        
        internal static string Pharmacopoeia_JP {
            get {
                return ResourceManager.GetString("Pharmacopoeia_JP", resourceCulture);
            }
        }
        
        internal static string Pharmacopoeia_None {
            get {
                return ResourceManager.GetString("Pharmacopoeia_None", resourceCulture);
            }
        }
        
        internal static string Pharmacopoeia_USP {
            get {
                return ResourceManager.GetString("Pharmacopoeia_USP", resourceCulture);
            }
        }
        
        internal static string PlotAutoscaleMode_X {
            get {
                return ResourceManager.GetString("PlotAutoscaleMode_X", resourceCulture);
            }
        }
        
        internal static string PlotAutoscaleMode_XY {
            get {
                return ResourceManager.GetString("PlotAutoscaleMode_XY", resourceCulture);
            }
        }
        
        internal static string PlotAutoscaleMode_Y {
            get {
                return ResourceManager.GetString("PlotAutoscaleMode_Y", resourceCulture);
            }
        }
        
        internal static string PointerTip_Arrow {
            get {
                return ResourceManager.GetString("PointerTip_Arrow", resourceCulture);
            }
        }
        
        internal static string PointerTip_FilledTriangle {
            get {
                return ResourceManager.GetString("PointerTip_FilledTriangle", resourceCulture);
            }
        }
        
        internal static string PointerTip_None {
            get {
                return ResourceManager.GetString("PointerTip_None", resourceCulture);
            }
        }
        
        internal static string PointerTip_NonFillTriangle {
            get {
                return ResourceManager.GetString("PointerTip_NonFillTriangle", resourceCulture);
            }
        }
        
        internal static string RangeType_Asymmetric {
            get {
                return ResourceManager.GetString("RangeType_Asymmetric", resourceCulture);
            }
        }
        
        internal static string RangeType_CenterWidth {
            get {
                return ResourceManager.GetString("RangeType_CenterWidth", resourceCulture);
            }
        }
        
        internal static string RangeType_CenterWidthPercent {
            get {
                return ResourceManager.GetString("RangeType_CenterWidthPercent", resourceCulture);
            }
        }
        
        internal static string RangeType_CenterWidthPpm {
            get {
                return ResourceManager.GetString("RangeType_CenterWidthPpm", resourceCulture);
            }
        }
        
        internal static string RangeType_MinMax {
            get {
                return ResourceManager.GetString("RangeType_MinMax", resourceCulture);
            }
        }
        
        internal static string ReportContents_AcqMethod {
            get {
                return ResourceManager.GetString("ReportContents_AcqMethod", resourceCulture);
            }
        }
        
        internal static string ReportContents_AllDataItems {
            get {
                return ResourceManager.GetString("ReportContents_AllDataItems", resourceCulture);
            }
        }
        
        internal static string ReportContents_ChromatogramGraphics {
            get {
                return ResourceManager.GetString("ReportContents_ChromatogramGraphics", resourceCulture);
            }
        }
        
        internal static string ReportContents_CompoundTable {
            get {
                return ResourceManager.GetString("ReportContents_CompoundTable", resourceCulture);
            }
        }
        
        internal static string ReportContents_DAMethod {
            get {
                return ResourceManager.GetString("ReportContents_DAMethod", resourceCulture);
            }
        }
        
        internal static string ReportContents_DeconvolutedSpectrumGraphics {
            get {
                return ResourceManager.GetString("ReportContents_DeconvolutedSpectrumGraphics", resourceCulture);
            }
        }
        
        internal static string ReportContents_DeconvolutionMirrorPlot {
            get {
                return ResourceManager.GetString("ReportContents_DeconvolutionMirrorPlot", resourceCulture);
            }
        }
        
        internal static string ReportContents_FormulaCalculatorResultsTable {
            get {
                return ResourceManager.GetString("ReportContents_FormulaCalculatorResultsTable", resourceCulture);
            }
        }
        
        internal static string ReportContents_FormulaMSMSDetailsTable {
            get {
                return ResourceManager.GetString("ReportContents_FormulaMSMSDetailsTable", resourceCulture);
            }
        }
        
        internal static string ReportContents_FormulaTable {
            get {
                return ResourceManager.GetString("ReportContents_FormulaTable", resourceCulture);
            }
        }
        
        internal static string ReportContents_IntegrationTable {
            get {
                return ResourceManager.GetString("ReportContents_IntegrationTable", resourceCulture);
            }
        }
        
        internal static string ReportContents_MassCalculatorResultsTable {
            get {
                return ResourceManager.GetString("ReportContents_MassCalculatorResultsTable", resourceCulture);
            }
        }
        
        internal static string ReportContents_MSActuals {
            get {
                return ResourceManager.GetString("ReportContents_MSActuals", resourceCulture);
            }
        }
        
        internal static string ReportContents_MSTune {
            get {
                return ResourceManager.GetString("ReportContents_MSTune", resourceCulture);
            }
        }
        
        internal static string ReportContents_PeakTable {
            get {
                return ResourceManager.GetString("ReportContents_PeakTable", resourceCulture);
            }
        }
        
        internal static string ReportContents_SampleInfo {
            get {
                return ResourceManager.GetString("ReportContents_SampleInfo", resourceCulture);
            }
        }
        
        internal static string ReportContents_SpectrumChromatogramGraphics {
            get {
                return ResourceManager.GetString("ReportContents_SpectrumChromatogramGraphics", resourceCulture);
            }
        }
        
        internal static string ReportContents_UserSpectrumChromatogramGraphics {
            get {
                return ResourceManager.GetString("ReportContents_UserSpectrumChromatogramGraphics", resourceCulture);
            }
        }
        
        internal static string ReportContents_UVSpectrumGraphics {
            get {
                return ResourceManager.GetString("ReportContents_UVSpectrumGraphics", resourceCulture);
            }
        }
        
        internal static string ReportDestination_BMPFile {
            get {
                return ResourceManager.GetString("ReportDestination_BMPFile", resourceCulture);
            }
        }
    }
}
