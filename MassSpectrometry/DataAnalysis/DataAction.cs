namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Defines a list of action could be taken on data.
    /// When any data item is changed, DataChanged event should be raised.
    /// It will notify other components which are responsible to display or manage
    /// the data objects.
    /// </summary>
    public enum DataAction
    {
        /// <summary>
        /// New item added.
        /// </summary>
        ItemAdded = 0,

        /// <summary>
        /// Existing item deleted.
        /// </summary>
        ItemDeleted,

        /// <summary>
        /// Highlight property changed.
        /// </summary>
        ChangedHighlight,

        /// <summary>
        /// Check box status changed.
        /// </summary>
        ChangedCheckMark,

        /// <summary>
        /// Display status changed.
        /// </summary>
        ChangedExhibit,

        /// <summary>
        /// Actuals were extracted.
        /// </summary>
        ExtractedMSActuals,

        /// <summary>
        /// Plot annotations changed, such as peak label, calipers, custom label etc.
        /// </summary>
        ChangedPlotAnnotations,

        /// <summary>
        /// Unit or precision related property changed.
        /// </summary>
        ChangedUnitsPrecisionOfDataObject,

        /// <summary>
        /// Charge state property changed.
        /// </summary>
        ChangedChargeState,

        /// <summary>
        /// Normalization property changed.
        /// </summary>
        ChangedNormalization,

        /// <summary>
        /// Signal to noise property changed.
        /// </summary>
        ChangedSignalToNoise,

        /// <summary>
        /// Peak list of the spectrum changed.
        /// </summary>
        ChangedPeakList,

        /// <summary>
        /// Highlighted of peaks changed.
        /// </summary>
        ChangedPeakListHighlights,

        /// <summary>
        /// Unit or precision related property changed.
        /// </summary>
        ChangedUnitsPrecisionOfDisplayPreferences,

        /// <summary>
        /// All the existing results such as molecular features, compounds,
        /// identifications etc. have been cleared.
        /// </summary>
        ClearedProcessingResults,

        /// <summary>
        /// Peak labels of spectrum or chromatogram changed.
        /// </summary>
        ChangedPeakLabels,

        /// <summary>
        /// Color property changed.
        /// </summary>
        ChangedColor,

        /// <summary>
        /// Description property changed.
        /// </summary>
        ChangedDescription,

        /// <summary>
        /// Underlining DataObject changed.
        /// </summary>
        ChangedDataObject,

        /// <summary>
        /// Validation status property changed.
        /// </summary>
        ChangedValidationStatus,

        /// <summary>
        /// Anchored flag changed.
        /// </summary>
        ChangedAnchoredFlag,

        /// <summary>
        /// Delay times of ms devices changed.
        /// </summary>
        ChangedDeviceDelays,

        /// <summary>
        /// MFG result changed.
        /// </summary>
        ChangedMFGResults,

        /// <summary>
        /// Selected formula of MFG compound chanted.
        /// </summary>
        ChangedSelectedFormula,

        /// <summary>
        /// Highlighted formula of MFG compound changed.
        /// </summary>
        ChangedFormulaHighlight,

        /// <summary>
        /// Database search results changed.
        /// </summary>
        ChangedDBSearchResults,

        /// <summary>
        /// Selected hit of database search result changed.
        /// </summary>
        ChangedSelectedDBHit,

        /// <summary>
        /// Protein identification result changed.
        /// </summary>
        ChangedSequenceMatchResult,

        /// <summary>
        /// Protein identification hit changed.
        /// </summary>
        ChangedSequenceMatchHit,

        /// <summary>
        /// Library search compound changed.
        /// </summary>
        ChangeSpectralLibHit,

        /// <summary>
        /// Library search result changed.
        /// </summary>
        ChangedSpectralLibResult,

        /// <summary>
        /// Highlighted hit of library search result changed.
        /// </summary>
        ChangedLibSearchHitHighlight,

        /// <summary>
        /// Acquired data source refreshed.
        /// </summary>
        RefreshAcqDataFile,

        /// <summary>
        /// X zoom range of plot has been changed.
        /// </summary>
        ChangedXZoomRange,

        /// <summary>
        /// Y zoom range of plot has been changed.
        /// </summary>
        ChangedYZoomRange,

        /// <summary>
        /// X zoom range of plot for compound chromatogram has been changed.
        /// </summary>
        ChangedXZoomRangeCompound,

        /// <summary>
        /// Y zoom range of plot for compound chromatogram has been changed.
        /// </summary>
        ChangedYZoomRangeCompound,

        /// <summary>
        /// Combined ID result changed.
        /// </summary>
        ChangedCombinedIDResult,

        /// <summary>
        /// Best combined ID hit changed.
        /// </summary>
        ChangeBestCombinedIDHit,

        /// <summary>
        /// Highlighted combined ID hit changed.
        /// </summary>
        ChangeCombinedIDHitHightlight,

        /// <summary>
        /// Manual ID result changed.
        /// </summary>
        ChangedManualIdResult,

        /// <summary>
        /// Mass Caliper annotation has been added.
        /// </summary>
        AddAnnotationMassCaliper,
        
        /// <summary>
        /// Mass Caliper annotation has changed.
        /// </summary>
        ChangeAnnotationMassCaliper,

        /// <summary>
        /// By Ion label changed.
        /// </summary>
        ChangeMSPeakListWithBYIon,

        /// <summary>
        /// Compound Label for FX data object has changed.
        /// </summary>
        ChangedCpdLabelForFXData,

        /// <summary>
        /// AllIonsFragmentationResult
        /// </summary>
        ChangeAllIonsFragResults,

        /// <summary>
        /// Collision energy library hit changed.
        /// </summary>
        ChangedCollisionEnergyLibraryHit,
    }
}
