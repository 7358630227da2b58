namespace Agilent.MassSpectrometry.DataAnalysis {
    using System;
    
    
    internal partial class Resources {

        /// <summary>
        ///    The interim computed mass probability for a peptide match (D).
        /// </summary>
        internal static string ResultAttribute_MassMatchProbability_D {
            get {
                return ResourceManager.GetString("ResultAttribute_MassMatchProbability_D", resourceCulture);
            }
        }

        /// <summary>
        ///   StdDev_Mass.
        /// </summary>
        internal static string ResultAttribute_MassStdDev {
            get {
                return ResourceManager.GetString("ResultAttribute_MassStdDev", resourceCulture);
            }
        }

        /// <summary>
        ///    The standard deviation in mass errors observed in the current result (A).
        /// </summary>
        internal static string ResultAttribute_MassStdDev_A {
            get {
                return ResourceManager.GetString("ResultAttribute_MassStdDev_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The standard deviation in mass errors observed in the current result (D).
        /// </summary>
        internal static string ResultAttribute_MassStdDev_D {
            get {
                return ResourceManager.GetString("ResultAttribute_MassStdDev_D", resourceCulture);
            }
        }

        /// <summary>
        ///   IMatch.
        /// </summary>
        internal static string ResultAttribute_MatchedIonScore {
            get {
                return ResourceManager.GetString("ResultAttribute_MatchedIonScore", resourceCulture);
            }
        }

        /// <summary>
        ///    The match score for a result linked to an IT Tryptic Peptide ion identification (A).
        /// </summary>
        internal static string ResultAttribute_MatchedIonScore_A {
            get {
                return ResourceManager.GetString("ResultAttribute_MatchedIonScore_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The match score for a result linked to an IT Tryptic Peptide ion identification (D).
        /// </summary>
        internal static string ResultAttribute_MatchedIonScore_D {
            get {
                return ResourceManager.GetString("ResultAttribute_MatchedIonScore_D", resourceCulture);
            }
        }

        /// <summary>
        ///    The scaled score reported by the search algorithm for the proposed match (0-100).
        /// </summary>
        internal static string ResultAttribute_MatchScore {
            get {
                return ResourceManager.GetString("ResultAttribute_MatchScore", resourceCulture);
            }
        }

        /// <summary>
        ///    The scaled score reported by the search algorithm for the proposed match (0-100) (A).
        /// </summary>
        internal static string ResultAttribute_MatchScore_A {
            get {
                return ResourceManager.GetString("ResultAttribute_MatchScore_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The scaled score reported by the search algorithm for the proposed match (0-100) (D).
        /// </summary>
        internal static string ResultAttribute_MatchScore_D {
            get {
                return ResourceManager.GetString("ResultAttribute_MatchScore_D", resourceCulture);
            }
        }

        /// <summary>
        ///   The largest peak abundance within the Profile or Broad Profile peak group.
        /// </summary>
        internal static string ResultAttribute_MaxAbundance {
            get {
                return ResourceManager.GetString("ResultAttribute_MaxAbundance", resourceCulture);
            }
        }

        /// <summary>
        ///   Max_Area.
        /// </summary>
        internal static string ResultAttribute_MaxArea {
            get {
                return ResourceManager.GetString("ResultAttribute_MaxArea", resourceCulture);
            }
        }

        /// <summary>
        ///   Max_Height.
        /// </summary>
        internal static string ResultAttribute_MaxHeight {
            get {
                return ResourceManager.GetString("ResultAttribute_MaxHeight", resourceCulture);
            }
        }

        /// <summary>
        ///   Max IM Entropy Peak Height.
        /// </summary>
        internal static string ResultAttribute_MaximumEntropyPeakHeight {
            get {
                return ResourceManager.GetString("ResultAttribute_MaximumEntropyPeakHeight", resourceCulture);
            }
        }

        /// <summary>
        ///    Deconvoluted maximum height computed with the (Maximum Entropy)<br />using IMDeconvolution.<br />peak height.<br />Units: counts <br />Example: 1,296,186.1 (A)
        /// </summary>
        internal static string ResultAttribute_MaximumEntropyPeakHeight_A {
            get {
                return ResourceManager.GetString("ResultAttribute_MaximumEntropyPeakHeight_A", resourceCulture);
            }
        }

        /// <summary>
        ///    Deconvoluted maximum height computed with the (Maximum Entropy)<br />using IMDeconvolution.<br />peak height.<br />Units: counts<br />Example: 1,296,186.1 (D)
        /// </summary>
        internal static string ResultAttribute_MaximumEntropyPeakHeight_D {
            get {
                return ResourceManager.GetString("ResultAttribute_MaximumEntropyPeakHeight_D", resourceCulture);
            }
        }

        /// <summary>
        ///   Id merge height.
        /// </summary>
        internal static string ResultAttribute_MaxMergeHeight {
            get {
                return ResourceManager.GetString("ResultAttribute_MaxMergeHeight", resourceCulture);
            }
        }

        /// <summary>
        ///    The largest apex height among all result groups available to be merged (A).
        /// </summary>
        internal static string ResultAttribute_MaxMergeHeight_A {
            get {
                return ResourceManager.GetString("ResultAttribute_MaxMergeHeight_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The largest apex height among all result groups available to be merged (D).
        /// </summary>
        internal static string ResultAttribute_MaxMergeHeight_D {
            get {
                return ResourceManager.GetString("ResultAttribute_MaxMergeHeight_D", resourceCulture);
            }
        }

        /// <summary>
        ///   Max_Y.
        /// </summary>
        internal static string ResultAttribute_MaxY {
            get {
                return ResourceManager.GetString("ResultAttribute_MaxY", resourceCulture);
            }
        }

        /// <summary>
        ///   Max_Z.
        /// </summary>
        internal static string ResultAttribute_MaxZ {
            get {
                return ResourceManager.GetString("ResultAttribute_MaxZ", resourceCulture);
            }
        }

        /// <summary>
        ///    The greatest charge associated with a linked ion identification (A).
        /// </summary>
        internal static string ResultAttribute_MaxZ_A {
            get {
                return ResourceManager.GetString("ResultAttribute_MaxZ_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The greatest charge associated with a linked ion identification (D).
        /// </summary>
        internal static string ResultAttribute_MaxZ_D {
            get {
                return ResourceManager.GetString("ResultAttribute_MaxZ_D", resourceCulture);
            }
        }

        /// <summary>
        ///    The median mass of the class of features as computed by the feature finding algorithm (in Daltons).
        /// </summary>
        internal static string ResultAttribute_MedianMass {
            get {
                return ResourceManager.GetString("ResultAttribute_MedianMass", resourceCulture);
            }
        }

        /// <summary>
        ///    The median retention time of the class of features as computed by the feature finding algorithm.
        /// </summary>
        internal static string ResultAttribute_MedianRT {
            get {
                return ResourceManager.GetString("ResultAttribute_MedianRT", resourceCulture);
            }
        }

        /// <summary>
        ///   ID Overall Match Score.
        /// </summary>
        internal static string ResultAttribute_MergedIDOverallMatchScore {
            get {
                return ResourceManager.GetString("ResultAttribute_MergedIDOverallMatchScore", resourceCulture);
            }
        }

        /// <summary>
        ///    The overall match score for the database search result (A).
        /// </summary>
        internal static string ResultAttribute_MergedIDOverallMatchScore_A {
            get {
                return ResourceManager.GetString("ResultAttribute_MergedIDOverallMatchScore_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The overall match score for the database search result (D).
        /// </summary>
        internal static string ResultAttribute_MergedIDOverallMatchScore_D {
            get {
                return ResourceManager.GetString("ResultAttribute_MergedIDOverallMatchScore_D", resourceCulture);
            }
        }

        /// <summary>
        ///   Peak Count.
        /// </summary>
        internal static string ResultAttribute_MergedPeakCount {
            get {
                return ResourceManager.GetString("ResultAttribute_MergedPeakCount", resourceCulture);
            }
        }

        /// <summary>
        ///    The number of peaks in a peak group (A).
        /// </summary>
        internal static string ResultAttribute_MergedPeakCount_A {
            get {
                return ResourceManager.GetString("ResultAttribute_MergedPeakCount_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The number of peaks in a peak group (D).
        /// </summary>
        internal static string ResultAttribute_MergedPeakCount_D {
            get {
                return ResourceManager.GetString("ResultAttribute_MergedPeakCount_D", resourceCulture);
            }
        }

        /// <summary>
        ///   METLIN.
        /// </summary>
        internal static string ResultAttribute_MetlinId {
            get {
                return ResourceManager.GetString("ResultAttribute_MetlinId", resourceCulture);
            }
        }

        /// <summary>
        ///   Apex Location.
        /// </summary>
        internal static string ResultAttribute_MfApexIndex {
            get {
                return ResourceManager.GetString("ResultAttribute_MfApexIndex", resourceCulture);
            }
        }

        /// <summary>
        ///    The scan, point or time location of the feature apex (A).
        /// </summary>
        internal static string ResultAttribute_MfApexIndex_A {
            get {
                return ResourceManager.GetString("ResultAttribute_MfApexIndex_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The scan, point or time location of the feature apex (D).
        /// </summary>
        internal static string ResultAttribute_MfApexIndex_D {
            get {
                return ResourceManager.GetString("ResultAttribute_MfApexIndex_D", resourceCulture);
            }
        }

        /// <summary>
        ///    MFG_Match_Score.
        /// </summary>
        internal static string ResultAttribute_MfgMatchScore {
            get {
                return ResourceManager.GetString("ResultAttribute_MfgMatchScore", resourceCulture);
            }
        }

        /// <summary>
        ///   An algorithmic score for your confidence in the accuracy of the formula match for this component. Range: 0-100, where 0 indicates no confidence (unlikely match) and 100 indicates absolute confidence (unique formula match).
        /// </summary>
        internal static string ResultAttribute_MfgMatchScore_A {
            get {
                return ResourceManager.GetString("ResultAttribute_MfgMatchScore_A", resourceCulture);
            }
        }

        /// <summary>
        ///   An algorithmic score for your confidence in the accuracy of the formula match for this component. Range: 0-100, where 0 indicates no confidence (unlikely match) and 100 indicates absolute confidence (unique formula match).
        /// </summary>
        internal static string ResultAttribute_MfgMatchScore_D {
            get {
                return ResourceManager.GetString("ResultAttribute_MfgMatchScore_D", resourceCulture);
            }
        }

        /// <summary>
        ///    The least charge associated with a linked ion identification (D).
        /// </summary>
        internal static string ResultAttribute_MinZ {
            get {
                return ResourceManager.GetString("ResultAttribute_MinZ", resourceCulture);
            }
        }

        /// <summary>
        ///    The minimum charge of all ion IDs linked to the current feature (A).
        /// </summary>
        internal static string ResultAttribute_MinZ_A {
            get {
                return ResourceManager.GetString("ResultAttribute_MinZ_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The minimum charge of all ion IDs linked to the current feature (D).
        /// </summary>
        internal static string ResultAttribute_MinZ_D {
            get {
                return ResourceManager.GetString("ResultAttribute_MinZ_D", resourceCulture);
            }
        }

        /// <summary>
        ///    The number of missed cleavages computed for one or more peptide ion identifications linked to the current compound.
        /// </summary>
        internal static string ResultAttribute_MissedCleavages {
            get {
                return ResourceManager.GetString("ResultAttribute_MissedCleavages", resourceCulture);
            }
        }

        /// <summary>
        ///    The number of missed cleavages associated with peptide ion identifications linked to the current feature(A).
        /// </summary>
        internal static string ResultAttribute_MissedCleavages_A {
            get {
                return ResourceManager.GetString("ResultAttribute_MissedCleavages_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The number of missed cleavages associated with peptide ion identifications linked to the current feature(D).
        /// </summary>
        internal static string ResultAttribute_MissedCleavages_D {
            get {
                return ResourceManager.GetString("ResultAttribute_MissedCleavages_D", resourceCulture);
            }
        }

        /// <summary>
        ///    The post-translational modifications associated with the search result.
        /// </summary>
        internal static string ResultAttribute_Modifications {
            get {
                return ResourceManager.GetString("ResultAttribute_Modifications", resourceCulture);
            }
        }

        /// <summary>
        ///    A string representing the post-translational modifications associated with the proposed match (A).
        /// </summary>
        internal static string ResultAttribute_Modifications_A {
            get {
                return ResourceManager.GetString("ResultAttribute_Modifications_A", resourceCulture);
            }
        }

        /// <summary>
        ///    A string representing the post-translational modifications associated with the proposed match (D).
        /// </summary>
        internal static string ResultAttribute_Modifications_D {
            get {
                return ResourceManager.GetString("ResultAttribute_Modifications_D", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns a True or False boolean value indicating whether the results assessment has been modified by the user.
        /// </summary>
        internal static string ResultAttribute_ModifiedByUser {
            get {
                return ResourceManager.GetString("ResultAttribute_ModifiedByUser", resourceCulture);
            }
        }

        /// <summary>
        ///   Monoisotopic Mass.
        /// </summary>
        internal static string ResultAttribute_MonoisotopicMass {
            get {
                return ResourceManager.GetString("ResultAttribute_MonoisotopicMass", resourceCulture);
            }
        }

        /// <summary>
        ///   Mono_Mz.
        /// </summary>
        internal static string ResultAttribute_MonoisotopicMz {
            get {
                return ResourceManager.GetString("ResultAttribute_MonoisotopicMz", resourceCulture);
            }
        }

        /// <summary>
        ///    The monoisotopic m/z value of the feature computed by the feature finding algorithm (A).
        /// </summary>
        internal static string ResultAttribute_MonoisotopicMz_A {
            get {
                return ResourceManager.GetString("ResultAttribute_MonoisotopicMz_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The monoisotopic m/z value of the feature computed by the feature finding algorithm (D).
        /// </summary>
        internal static string ResultAttribute_MonoisotopicMz_D {
            get {
                return ResourceManager.GetString("ResultAttribute_MonoisotopicMz_D", resourceCulture);
            }
        }

        /// <summary>
        ///   MPPID.
        /// </summary>
        internal static string ResultAttribute_MPPID {
            get {
                return ResourceManager.GetString("ResultAttribute_MPPID", resourceCulture);
            }
        }

        /// <summary>
        ///    A PNNL-generated unique id for a particular exact mass and time tag peptide (A).
        /// </summary>
        internal static string ResultAttribute_MPPID_A {
            get {
                return ResourceManager.GetString("ResultAttribute_MPPID_A", resourceCulture);
            }
        }

        /// <summary>
        ///    A PNNL-generated unique id for a particular exact mass and time tag peptide (D).
        /// </summary>
        internal static string ResultAttribute_MPPID_D {
            get {
                return ResourceManager.GetString("ResultAttribute_MPPID_D", resourceCulture);
            }
        }

        /// <summary>
        ///   Theoretical M/Z.
        /// </summary>
        internal static string ResultAttribute_Mz {
            get {
                return ResourceManager.GetString("ResultAttribute_Mz", resourceCulture);
            }
        }

        /// <summary>
        ///    The average m/z value of an ion identification (A).
        /// </summary>
        internal static string ResultAttribute_Mz_A {
            get {
                return ResourceManager.GetString("ResultAttribute_Mz_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The average m/z value of an ion identification (D).
        /// </summary>
        internal static string ResultAttribute_Mz_D {
            get {
                return ResourceManager.GetString("ResultAttribute_Mz_D", resourceCulture);
            }
        }

        /// <summary>
        ///   NCBI.
        /// </summary>
        internal static string ResultAttribute_NCBIID {
            get {
                return ResourceManager.GetString("ResultAttribute_NCBIID", resourceCulture);
            }
        }

        /// <summary>
        ///    A proteins identifier value that points to a protein identification record in the NCBI GenBank database (A).
        /// </summary>
        internal static string ResultAttribute_NCBIID_A {
            get {
                return ResourceManager.GetString("ResultAttribute_NCBIID_A", resourceCulture);
            }
        }

        /// <summary>
        ///    A proteins identifier value that points to a protein identification record in the NCBI GenBank database (D).
        /// </summary>
        internal static string ResultAttribute_NCBIID_D {
            get {
                return ResourceManager.GetString("ResultAttribute_NCBIID_D", resourceCulture);
            }
        }

        /// <summary>
        ///    The computed neutral loss mass between the precursor M/Z and product ion M/Z.
        /// </summary>
        internal static string ResultAttribute_NeutralLossMass {
            get {
                return ResourceManager.GetString("ResultAttribute_NeutralLossMass", resourceCulture);
            }
        }

        /// <summary>
        ///    The computed neutral loss mass between the precursor M/Z and product ion M/Z (A).
        /// </summary>
        internal static string ResultAttribute_NeutralLossMass_A {
            get {
                return ResourceManager.GetString("ResultAttribute_NeutralLossMass_A", resourceCulture);
            }
        }

        /// <summary>
        ///   No change.
        /// </summary>
        internal static string ResultAttribute_NoChange {
            get {
                return ResourceManager.GetString("ResultAttribute_NoChange", resourceCulture);
            }
        }

        /// <summary>
        ///   None.
        /// </summary>
        internal static string ResultAttribute_None {
            get {
                return ResourceManager.GetString("ResultAttribute_None", resourceCulture);
            }
        }

        /// <summary>
        ///    The height of the feature peak normalized to the largest feature in a set of results.
        /// </summary>
        internal static string ResultAttribute_NormalizedHeightPct {
            get {
                return ResourceManager.GetString("ResultAttribute_NormalizedHeightPct", resourceCulture);
            }
        }

        /// <summary>
        ///   NormalizedHeightPct.
        /// </summary>
        internal static string ResultAttribute_NormalizedHeightPct_A {
            get {
                return ResourceManager.GetString("ResultAttribute_NormalizedHeightPct_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The height of the feature peak normalized to the largest feature in a set of results (D).
        /// </summary>
        internal static string ResultAttribute_NormalizedHeightPct_D {
            get {
                return ResourceManager.GetString("ResultAttribute_NormalizedHeightPct_D", resourceCulture);
            }
        }

        /// <summary>
        ///    The computed match score normalized to the largest score in a set of results (0-100).
        /// </summary>
        internal static string ResultAttribute_NormalizedScore {
            get {
                return ResourceManager.GetString("ResultAttribute_NormalizedScore", resourceCulture);
            }
        }

        /// <summary>
        ///   NormalizedScore.
        /// </summary>
        internal static string ResultAttribute_NormalizedScore_A {
            get {
                return ResourceManager.GetString("ResultAttribute_NormalizedScore_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The computed match score normalized to the largest score in a set of results (0-100) (D).
        /// </summary>
        internal static string ResultAttribute_NormalizedScore_D {
            get {
                return ResourceManager.GetString("ResultAttribute_NormalizedScore_D", resourceCulture);
            }
        }

        /// <summary>
        ///    User entered notes related to any result.
        /// </summary>
        internal static string ResultAttribute_Notes {
            get {
                return ResourceManager.GetString("ResultAttribute_Notes", resourceCulture);
            }
        }

        internal static string ResultAttribute_NumMSMSSpectra {
            get {
                return ResourceManager.GetString("ResultAttribute_NumMSMSSpectra", resourceCulture);
            }
        }

        /// <summary>
        ///    The number of MSMS spectra associated with a proposed match (A).
        /// </summary>
        internal static string ResultAttribute_NumMSMSSpectra_A {
            get {
                return ResourceManager.GetString("ResultAttribute_NumMSMSSpectra_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The number of MSMS spectra associated with a proposed match (D).
        /// </summary>
        internal static string ResultAttribute_NumMSMSSpectra_D {
            get {
                return ResourceManager.GetString("ResultAttribute_NumMSMSSpectra_D", resourceCulture);
            }
        }

        /// <summary>
        ///    The number of recognized peaks found in the peak group associated with the result.
        /// </summary>
        internal static string ResultAttribute_NumSpecPeaks {
            get {
                return ResourceManager.GetString("ResultAttribute_NumSpecPeaks", resourceCulture);
            }
        }

        /// <summary>
        ///   NumSpecPeaks.
        /// </summary>
        internal static string ResultAttribute_NumSpecPeaks_A {
            get {
                return ResourceManager.GetString("ResultAttribute_NumSpecPeaks_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The number of recognized peaks found in the peak group associated with the result (D).
        /// </summary>
        internal static string ResultAttribute_NumSpecPeaks_D {
            get {
                return ResourceManager.GetString("ResultAttribute_NumSpecPeaks_D", resourceCulture);
            }
        }

        /// <summary>
        ///   NumSpectra.
        /// </summary>
        internal static string ResultAttribute_NumSpectra {
            get {
                return ResourceManager.GetString("ResultAttribute_NumSpectra", resourceCulture);
            }
        }

        /// <summary>
        ///   Number of Report Spctra.
        /// </summary>
        internal static string ResultAttribute_NumSpectra_A {
            get {
                return ResourceManager.GetString("ResultAttribute_NumSpectra_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The number of spectral results attributed to the ion (D).
        /// </summary>
        internal static string ResultAttribute_NumSpectra_D {
            get {
                return ResourceManager.GetString("ResultAttribute_NumSpectra_D", resourceCulture);
            }
        }

        /// <summary>
        ///   Observed Ion Type.
        /// </summary>
        internal static string ResultAttribute_ObservedIonType {
            get {
                return ResourceManager.GetString("ResultAttribute_ObservedIonType", resourceCulture);
            }
        }

        /// <summary>
        ///    The ion type of the spectral region used to identify the fragment (A).
        /// </summary>
        internal static string ResultAttribute_ObservedIonType_A {
            get {
                return ResourceManager.GetString("ResultAttribute_ObservedIonType_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The ion type of the spectral region used to identify the fragment (D).
        /// </summary>
        internal static string ResultAttribute_ObservedIonType_D {
            get {
                return ResourceManager.GetString("ResultAttribute_ObservedIonType_D", resourceCulture);
            }
        }

        /// <summary>
        ///    The overall score for the proposed search result (0-100).
        /// </summary>
        internal static string ResultAttribute_OverallMatchScore {
            get {
                return ResourceManager.GetString("ResultAttribute_OverallMatchScore", resourceCulture);
            }
        }

        /// <summary>
        ///    Overall Score: The overall score for the proposed search result (0-100) (A).
        /// </summary>
        internal static string ResultAttribute_OverallMatchScore_A {
            get {
                return ResourceManager.GetString("ResultAttribute_OverallMatchScore_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The overall score for the proposed search result (0-100) (D).
        /// </summary>
        internal static string ResultAttribute_OverallMatchScore_D {
            get {
                return ResourceManager.GetString("ResultAttribute_OverallMatchScore_D", resourceCulture);
            }
        }

        /// <summary>
        ///   Peak Error.
        /// </summary>
        internal static string ResultAttribute_PeakError {
            get {
                return ResourceManager.GetString("ResultAttribute_PeakError", resourceCulture);
            }
        }

        /// <summary>
        ///   Peak Error - measured as the m/z difference between the peak and the theoretical m/z of ion species being checked.
        /// </summary>
        internal static string ResultAttribute_PeakError_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PeakError_A", resourceCulture);
            }
        }

        /// <summary>
        ///   Peak Error - measured as the m/z difference between the peak and the theoretical m/z of ion species being checked.
        /// </summary>
        internal static string ResultAttribute_PeakError_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PeakError_D", resourceCulture);
            }
        }

        /// <summary>
        ///   Peak #.
        /// </summary>
        internal static string ResultAttribute_PeakNumber {
            get {
                return ResourceManager.GetString("ResultAttribute_PeakNumber", resourceCulture);
            }
        }

        /// <summary>
        ///   Peak Number.
        /// </summary>
        internal static string ResultAttribute_PeakNumber_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PeakNumber_A", resourceCulture);
            }
        }

        /// <summary>
        ///   The identifier (number) of a peak as computed by the peak tabling algorithm (D).
        /// </summary>
        internal static string ResultAttribute_PeakNumber_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PeakNumber_D", resourceCulture);
            }
        }

        /// <summary>
        ///   Peak Status.
        /// </summary>
        internal static string ResultAttribute_PeakStatus {
            get {
                return ResourceManager.GetString("ResultAttribute_PeakStatus", resourceCulture);
            }
        }

        /// <summary>
        ///   Peak Status.
        /// </summary>
        internal static string ResultAttribute_PeakStatus_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PeakStatus_A", resourceCulture);
            }
        }

        /// <summary>
        ///    Identifies the peak status of the component as determined by the componentizing algorithm (D).
        /// </summary>
        internal static string ResultAttribute_PeakStatus_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PeakStatus_D", resourceCulture);
            }
        }

        /// <summary>
        ///   Peak Type.
        /// </summary>
        internal static string ResultAttribute_PeakType {
            get {
                return ResourceManager.GetString("ResultAttribute_PeakType", resourceCulture);
            }
        }

        /// <summary>
        ///    Peak type indicating the current extracted data is a profile peak or a broad peak (A).
        /// </summary>
        internal static string ResultAttribute_PeakType_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PeakType_A", resourceCulture);
            }
        }

        /// <summary>
        ///    Peak type indicating the current extracted data is a profile peak or a broad peak (D).
        /// </summary>
        internal static string ResultAttribute_PeakType_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PeakType_D", resourceCulture);
            }
        }

        /// <summary>
        ///   Plates.
        /// </summary>
        internal static string ResultAttribute_Plates {
            get {
                return ResourceManager.GetString("ResultAttribute_Plates", resourceCulture);
            }
        }

        /// <summary>
        ///   Plates Per Meter.
        /// </summary>
        internal static string ResultAttribute_PlatesPerMeter {
            get {
                return ResourceManager.GetString("ResultAttribute_PlatesPerMeter", resourceCulture);
            }
        }

        /// <summary>
        ///   Plates per meter.
        /// </summary>
        internal static string ResultAttribute_PlatesPerMeter_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PlatesPerMeter_A", resourceCulture);
            }
        }

        /// <summary>
        ///   :Plates per meter.
        /// </summary>
        internal static string ResultAttribute_PlatesPerMeter_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PlatesPerMeter_D", resourceCulture);
            }
        }

        /// <summary>
        ///    The precursor m/z used to generate the spectrum currently being viewed. This value may be derived from a range of precursor m/z values.
        /// </summary>
        internal static string ResultAttribute_PrecursorMZ {
            get {
                return ResourceManager.GetString("ResultAttribute_PrecursorMZ", resourceCulture);
            }
        }

        /// <summary>
        ///    The precursor m/z used to generate the spectrum currently being viewed (A).
        /// </summary>
        internal static string ResultAttribute_PrecursorMZ_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PrecursorMZ_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The precursor m/z used to generate the spectrum currently being viewed (D).
        /// </summary>
        internal static string ResultAttribute_PrecursorMZ_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PrecursorMZ_D", resourceCulture);
            }
        }

        /// <summary>
        ///    Precursor_Targeted_M/Z.
        /// </summary>
        internal static string ResultAttribute_PrecursorTargetedMZ {
            get {
                return ResourceManager.GetString("ResultAttribute_PrecursorTargetedMZ", resourceCulture);
            }
        }

        /// <summary>
        ///    Precursor_Targeted_M/Z (A).
        /// </summary>
        internal static string ResultAttribute_PrecursorTargetedMZ_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PrecursorTargetedMZ_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The precursor m/z targeted for the analysis that produced the spectrum (D).
        /// </summary>
        internal static string ResultAttribute_PrecursorTargetedMZ_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PrecursorTargetedMZ_D", resourceCulture);
            }
        }

        /// <summary>
        ///   Precursor Charge.
        /// </summary>
        internal static string ResultAttribute_PrecursorZ {
            get {
                return ResourceManager.GetString("ResultAttribute_PrecursorZ", resourceCulture);
            }
        }

        /// <summary>
        ///    The charge associated with the precursor m/z of the current spectrum (A).
        /// </summary>
        internal static string ResultAttribute_PrecursorZ_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PrecursorZ_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The charge associated with the precursor m/z of the current spectrum (D).
        /// </summary>
        internal static string ResultAttribute_PrecursorZ_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PrecursorZ_D", resourceCulture);
            }
        }

        /// <summary>
        ///   PredictedModifications.
        /// </summary>
        internal static string ResultAttribute_PredictedModifications {
            get {
                return ResourceManager.GetString("ResultAttribute_PredictedModifications", resourceCulture);
            }
        }

        /// <summary>
        ///    All the post-translational modifications expected for the analyte at the respective location.
        /// </summary>
        internal static string ResultAttribute_PredictedModifications_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PredictedModifications_A", resourceCulture);
            }
        }

        /// <summary>
        ///    All the post-translational modifications expected for the analyte at the respective location (D).
        /// </summary>
        internal static string ResultAttribute_PredictedModifications_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PredictedModifications_D", resourceCulture);
            }
        }

        /// <summary>
        ///   Primary Base.
        /// </summary>
        internal static string ResultAttribute_PrimaryBase {
            get {
                return ResourceManager.GetString("ResultAttribute_PrimaryBase", resourceCulture);
            }
        }

        /// <summary>
        ///   Primary Note.
        /// </summary>
        internal static string ResultAttribute_PrimaryNote {
            get {
                return ResourceManager.GetString("ResultAttribute_PrimaryNote", resourceCulture);
            }
        }

        /// <summary>
        ///    The m/z value of a fragment ion identification (A).
        /// </summary>
        internal static string ResultAttribute_ProductIonMZ {
            get {
                return ResourceManager.GetString("ResultAttribute_ProductIonMZ", resourceCulture);
            }
        }

        internal static string ResultAttribute_ProductIonMZ_A {
            get {
                return ResourceManager.GetString("ResultAttribute_ProductIonMZ_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The m/z value of a fragment ion identification (D).
        /// </summary>
        internal static string ResultAttribute_ProductIonMZ_D {
            get {
                return ResourceManager.GetString("ResultAttribute_ProductIonMZ_D", resourceCulture);
            }
        }

        internal static string ResultAttribute_ProductIonName {
            get {
                return ResourceManager.GetString("ResultAttribute_ProductIonName", resourceCulture);
            }
        }

        /// <summary>
        ///    The product ion name (if any) associated with the matched ion (A).
        /// </summary>
        internal static string ResultAttribute_ProductIonName_A {
            get {
                return ResourceManager.GetString("ResultAttribute_ProductIonName_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The product ion name (if any) associated with the matched ion (D).
        /// </summary>
        internal static string ResultAttribute_ProductIonName_D {
            get {
                return ResourceManager.GetString("ResultAttribute_ProductIonName_D", resourceCulture);
            }
        }

        /// <summary>
        ///    The peptide sequence associated with the fragment ion identification.
        /// </summary>
        internal static string ResultAttribute_ProductIonSequence {
            get {
                return ResourceManager.GetString("ResultAttribute_ProductIonSequence", resourceCulture);
            }
        }

        /// <summary>
        ///    The peptide sequence associated with the fragment ion identification (A).
        /// </summary>
        internal static string ResultAttribute_ProductIonSequence_A {
            get {
                return ResourceManager.GetString("ResultAttribute_ProductIonSequence_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The peptide sequence associated with the fragment ion identification (D).
        /// </summary>
        internal static string ResultAttribute_ProductIonSequence_D {
            get {
                return ResourceManager.GetString("ResultAttribute_ProductIonSequence_D", resourceCulture);
            }
        }

        /// <summary>
        ///    Product_Ion_Targeted_M/Z.
        /// </summary>
        internal static string ResultAttribute_ProductIonTargetedMZ {
            get {
                return ResourceManager.GetString("ResultAttribute_ProductIonTargetedMZ", resourceCulture);
            }
        }

        /// <summary>
        ///    Product_Ion_Targeted_M/Z (A).
        /// </summary>
        internal static string ResultAttribute_ProductIonTargetedMZ_A {
            get {
                return ResourceManager.GetString("ResultAttribute_ProductIonTargetedMZ_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The development product m/z targeted for the analysis that produced the spectrum (D).
        /// </summary>
        internal static string ResultAttribute_ProductIonTargetedMZ_D {
            get {
                return ResourceManager.GetString("ResultAttribute_ProductIonTargetedMZ_D", resourceCulture);
            }
        }

        internal static string ResultAttribute_ProductIonZ {
            get {
                return ResourceManager.GetString("ResultAttribute_ProductIonZ", resourceCulture);
            }
        }

        /// <summary>
        ///    The charge associated with the fragment (A).
        /// </summary>
        internal static string ResultAttribute_ProductIonZ_A {
            get {
                return ResourceManager.GetString("ResultAttribute_ProductIonZ_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The charge associated with the fragment (D).
        /// </summary>
        internal static string ResultAttribute_ProductIonZ_D {
            get {
                return ResourceManager.GetString("ResultAttribute_ProductIonZ_D", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the peak area to the summed area within the Profile or Broad Profile peak group.
        /// </summary>
        internal static string ResultAttribute_PurityByADCPctArea {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByADCPctArea", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the peak area to the summed area within the Profile or Broad Profile peak group (A).
        /// </summary>
        internal static string ResultAttribute_PurityByADCPctArea_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByADCPctArea_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the peak area to the summed area within the Profile or Broad Profile peak group (D).
        /// </summary>
        internal static string ResultAttribute_PurityByADCPctArea_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByADCPctArea_D", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the peak height to the summed height within the Profile or Broad Profile peak group.
        /// </summary>
        internal static string ResultAttribute_PurityByADCPctHeight {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByADCPctHeight", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the peak height to the summed height within the Profile or Broad Profile peak group (A).
        /// </summary>
        internal static string ResultAttribute_PurityByADCPctHeight_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByADCPctHeight_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the peak height to the summed height within the Profile or Broad Profile peak group (D).
        /// </summary>
        internal static string ResultAttribute_PurityByADCPctHeight_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByADCPctHeight_D", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the EIC peak area to the summed TIC area within the Profile or Broad Profile peak group.
        /// </summary>
        internal static string ResultAttribute_PurityByEICTICPctArea {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByEICTICPctArea", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the EIC peak area to the summed TIC area within the Profile or Broad Profile peak group (A).
        /// </summary>
        internal static string ResultAttribute_PurityByEICTICPctArea_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByEICTICPctArea_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the EIC peak area to the summed TIC area within the Profile or Broad Profile peak group (D).
        /// </summary>
        internal static string ResultAttribute_PurityByEICTICPctArea_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByEICTICPctArea_D", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the EIC peak height to the summed height within the Profile or Broad Profile peak group.
        /// </summary>
        internal static string ResultAttribute_PurityByEICTICPctHeight {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByEICTICPctHeight", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the EIC peak height to the summed height within the Profile or Broad Profile peak group (A).
        /// </summary>
        internal static string ResultAttribute_PurityByEICTICPctHeight_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByEICTICPctHeight_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the EIC peak height to the summed height within the Profile or Broad Profile peak group (D).
        /// </summary>
        internal static string ResultAttribute_PurityByEICTICPctHeight_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByEICTICPctHeight_D", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the peak area to the summed TIC area within the Profile or Broad Profile peak group.
        /// </summary>
        internal static string ResultAttribute_PurityByTICPctArea {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByTICPctArea", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the peak area to the summed TIC area within the Profile or Broad Profile peak group (A).
        /// </summary>
        internal static string ResultAttribute_PurityByTICPctArea_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByTICPctArea_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the peak area to the summed TIC area within the Profile or Broad Profile peak group (D).
        /// </summary>
        internal static string ResultAttribute_PurityByTICPctArea_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByTICPctArea_D", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the peak height to the summed TIC height within the Profile or Broad Profile peak group.
        /// </summary>
        internal static string ResultAttribute_PurityByTICPctHeight {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByTICPctHeight", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the peak height to the summed TIC height within the Profile or Broad Profile peak group (A).
        /// </summary>
        internal static string ResultAttribute_PurityByTICPctHeight_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByTICPctHeight_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the peak height to the summed TIC height within the Profile or Broad Profile peak group (D).
        /// </summary>
        internal static string ResultAttribute_PurityByTICPctHeight_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByTICPctHeight_D", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the peak area to the summed area within the Profile or Broad Profile peak group.
        /// </summary>
        internal static string ResultAttribute_PurityByTWCPctArea {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByTWCPctArea", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the peak area to the summed area within the Profile or Broad Profile peak group (A).
        /// </summary>
        internal static string ResultAttribute_PurityByTWCPctArea_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByTWCPctArea_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the peak area to the summed area within the Profile or Broad Profile peak group (D).
        /// </summary>
        internal static string ResultAttribute_PurityByTWCPctArea_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByTWCPctArea_D", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the peak height to the summed height within the Profile or Broad Profile peak group.
        /// </summary>
        internal static string ResultAttribute_PurityByTWCPctHeight {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByTWCPctHeight", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the peak height to the summed height within the Profile or Broad Profile peak group (A).
        /// </summary>
        internal static string ResultAttribute_PurityByTWCPctHeight_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByTWCPctHeight_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the peak height to the summed height within the Profile or Broad Profile peak group (D).
        /// </summary>
        internal static string ResultAttribute_PurityByTWCPctHeight_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByTWCPctHeight_D", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the peak are to the summed UVA area within the Profile or Broad Profile peak group.
        /// </summary>
        internal static string ResultAttribute_PurityByUVAPctArea {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByUVAPctArea", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the peak are to the summed UVA area within the Profile or Broad Profile peak group (A).
        /// </summary>
        internal static string ResultAttribute_PurityByUVAPctArea_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByUVAPctArea_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the peak are to the summed UVA area within the Profile or Broad Profile peak group (D).
        /// </summary>
        internal static string ResultAttribute_PurityByUVAPctArea_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByUVAPctArea_D", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the peak height to the summed UVA height within the Profile or Broad Profile peak group.
        /// </summary>
        internal static string ResultAttribute_PurityByUVAPctHeight {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByUVAPctHeight", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the peak height to the summed UVA height within the Profile or Broad Profile peak group (A).
        /// </summary>
        internal static string ResultAttribute_PurityByUVAPctHeight_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByUVAPctHeight_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the peak height to the summed UVA height within the Profile or Broad Profile peak group (D).
        /// </summary>
        internal static string ResultAttribute_PurityByUVAPctHeight_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByUVAPctHeight_D", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the peak area to the summed UVB area within the Profile or Broad Profile peak group.
        /// </summary>
        internal static string ResultAttribute_PurityByUVBPctArea {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByUVBPctArea", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the peak area to the summed UVB area within the Profile or Broad Profile peak group (A).
        /// </summary>
        internal static string ResultAttribute_PurityByUVBPctArea_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByUVBPctArea_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the peak area to the summed UVB area within the Profile or Broad Profile peak group (D).
        /// </summary>
        internal static string ResultAttribute_PurityByUVBPctArea_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByUVBPctArea_D", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the peak height to the summed UVB height within the Profile or Broad Profile peak group.
        /// </summary>
        internal static string ResultAttribute_PurityByUVBPctHeight {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByUVBPctHeight", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the peak height to the summed UVB height within the Profile or Broad Profile peak group (A).
        /// </summary>
        internal static string ResultAttribute_PurityByUVBPctHeight_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByUVBPctHeight_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the peak height to the summed UVB height within the Profile or Broad Profile peak group (D).
        /// </summary>
        internal static string ResultAttribute_PurityByUVBPctHeight_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByUVBPctHeight_D", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the peak area to the summed UVC area within the Profile or Broad Profile peak group.
        /// </summary>
        internal static string ResultAttribute_PurityByUVCPctArea {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByUVCPctArea", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the peak area to the summed UVC area within the Profile or Broad Profile peak group (A).
        /// </summary>
        internal static string ResultAttribute_PurityByUVCPctArea_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByUVCPctArea_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the peak area to the summed UVC area within the Profile or Broad Profile peak group (D).
        /// </summary>
        internal static string ResultAttribute_PurityByUVCPctArea_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByUVCPctArea_D", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the peak height to the summed UVC height within the Profile or Broad Profile peak group.
        /// </summary>
        internal static string ResultAttribute_PurityByUVCPctHeight {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByUVCPctHeight", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the peak height to the summed UVC height within the Profile or Broad Profile peak group (A).
        /// </summary>
        internal static string ResultAttribute_PurityByUVCPctHeight_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByUVCPctHeight_A", resourceCulture);
            }
        }

        /// <summary>
        ///    The ratio of the peak height to the summed UVC height within the Profile or Broad Profile peak group (D).
        /// </summary>
        internal static string ResultAttribute_PurityByUVCPctHeight_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityByUVCPctHeight_D", resourceCulture);
            }
        }

        /// <summary>
        ///   Comments.
        /// </summary>
        internal static string ResultAttribute_PurityComments {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityComments", resourceCulture);
            }
        }

        /// <summary>
        ///   Purity Comments.
        /// </summary>
        internal static string ResultAttribute_PurityComments_A {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityComments_A", resourceCulture);
            }
        }

        /// <summary>
        ///    Any comments entered by the user associated with the purity detail result (D).
        /// </summary>
        internal static string ResultAttribute_PurityComments_D {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityComments_D", resourceCulture);
            }
        }

        /// <summary>
        ///    The representation of the ADC, TIC, UVA, UVB, UVC, EICTIC classifications of impurity. For example, if the current detail result reflects impurity developed from UVB, the PercentTWC will be computed with respect to the profile or broad profile peak computed from the UVC data.
        /// </summary>
        internal static string ResultAttribute_PurityResult {
            get {
                return ResourceManager.GetString("ResultAttribute_PurityResult", resourceCulture);
            }
        }
    }
}
