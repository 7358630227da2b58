using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// The delegate for the result change notification.
    /// </summary>
    /// <param name="changedResult">The changed result for the notification.</param>
    ///<param name="wasAdded">Indicates whether the result was added(true), modified(false), or about to be deleted (neither true or false).</param>
    public delegate void ResultChangeNotifyDelegate(IResult changedResult, bool wasAdded);

    /// <summary>
    /// Available algorithms for Sample Purity
    /// </summary>
    [Flags]
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum SamplePurityAlgorithms
    {
        /// <summary>
        /// The unspecified.
        /// </summary>
        [DisplayTextResource("SamplePurityAlgorithm_Unspecified")]
        Unspecified = 0x0,

        /// <summary>
        /// The TIC.
        /// </summary>
        [DisplayTextResource("SamplePurityAlgorithm_TIC")]
        TIC = 0x1,

        /// <summary>
        /// The EIC by TIC.
        /// </summary>
        [DisplayTextResource("SamplePurityAlgorithm_EICByTIC")]
        EICByTIC = 0x2,

        /// <summary>
        /// The ADC.
        /// </summary>
        [DisplayTextResource("SamplePurityAlgorithm_ADC")]
        ADC = 0x4,

        /// <summary>
        /// The UV signal A.
        /// </summary>
        [DisplayTextResource("SamplePurityAlgorithm_UVSignalA")]
        UVSignalA = 0x8,

        /// <summary>
        /// The UV signal B.
        /// </summary>
        [DisplayTextResource("SamplePurityAlgorithm_UVSignalB")]
        UVSignalB = 0x10,

        /// <summary>
        /// The UV signal C.
        /// </summary>
        [DisplayTextResource("SamplePurityAlgorithm_UVSignalC")]
        UVSignalC = 0x20,

        /// <summary>
        /// The TWC.
        /// </summary>
        [DisplayTextResource("SamplePurityAlgorithm_TWC")]
        TWC = 0x40,
    }

    /// <summary>
    /// Available Sample Purity results
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum SamplePurityResult
    {
        /// <summary>
        /// The pass.
        /// </summary>
        [DisplayTextResource("SamplePurity_Pass")]
        Pass,

        /// <summary>
        /// The fail.
        /// </summary>
        [DisplayTextResource("SamplePurity_Fail")]
        Fail,

        /// <summary>
        /// The cannot measure.
        /// </summary>
        [DisplayTextResource("SamplePurity_CannotMeasure")]
        CannotMeasure,
    }

    /// <summary>
    /// Available Scan Filter Types
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum ScanTypeFilter
    {
        /// <summary>
        /// The all.
        /// </summary>
        [DisplayTextResource("ScanTypeFilter_All")]
        All,

        /// <summary>
        /// The all ms levels.
        /// </summary>
        [DisplayTextResource("ScanTypeFilter_AllMSLevels")]
        AllMSLevels,

        /// <summary>
        /// The specific ms level.
        /// </summary>
        [DisplayTextResource("ScanTypeFilter_SpecificMSLevel")]
        SpecificMSLevel,

        /// <summary>
        /// The explicit.
        /// </summary>
        [DisplayTextResource("ScanTypeFilter_Explicit")]
        Explicit
    }

    /// <summary>
    /// Available searching criteria.
    /// </summary>
    [Flags]
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum SearchCriteria
    {
        /// <summary>
        /// The CE.
        /// </summary>
        [DisplayTextResource("SearchCriteria_CollisionEnergy")]
        CollisionEnergy = 0x1,
        /// <summary>
        /// The fragmentation voltage.
        /// </summary>
        [DisplayTextResource("SearchCriteria_FragmentationVoltage")]
        FragmentationVoltage = 0x2,
        /// <summary>
        /// The mode.
        /// </summary>
        [DisplayTextResource("SearchCriteria_IonizationMode")]
        IonizationMode = 0x4,
        /// <summary>
        /// The polarity.
        /// </summary>
        [DisplayTextResource("SearchCriteria_Polarity")]
        Polarity = 0x8,
        /// <summary>
        /// The scan type.
        /// </summary>
        [DisplayTextResource("SearchCriteria_ScanType")]
        ScanType = 0x10,
        /// <summary>
        /// The instrument type.
        /// </summary>
        [DisplayTextResource("SearchCriteria_InstrumentType")]
        InstrumentType = 0x20,
        /// <summary>
        /// Precursor ion
        /// </summary>
        [DisplayTextResource("SearchCriteria_PrecursorIon")]
        PrecursorIon = 0x40
    }

    /// <summary>
    /// Defines the search method to use.
    /// </summary>
    [Flags]
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum SearchMethod
    {
        /// <summary>
        /// Not specified
        /// </summary>
        [DisplayTextResource("SearchMethod_Unspecified")]
        Unspecified = 0,
        /// <summary>
        /// The forward.
        /// </summary>
        [DisplayTextResource("SearchMethod_Forward")]
        Forward = 0x1,
        /// <summary>
        /// The reverse.
        /// </summary>
        [DisplayTextResource("SearchMethod_Reverse")]
        Reverse = 0x2,
        /// <summary>
        /// The both.
        /// </summary>
        [DisplayTextResource("SearchMethod_Both")]
        Both = 0x3,
    }

    /// <summary>
    /// It defines searching precursor ion in different types.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum SearchPrecursionIon
    {
        /// <summary>
        /// With All Ions or with Classic
        /// </summary>
        [DisplayTextResource("Low_Energy_Channel")]
        ALLIONS_OR_CLASSIC = 0,

        /// <summary>
        /// With Classic
        /// </summary>
        [DisplayTextResource("All_Spectra")]
        CLASSIC = 1
    }

    /// <summary>
    /// Defines the actions a client may perform after reviewing the results of an analysis
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum SelectAnalysisTarget
    {
        /// <summary>
        /// All validations and results may be saved to a selected repository
        /// </summary>
        [DisplayTextResource("SelectAnalysisTarget_Save")]
        Save,

        /// <summary>
        /// All validations and results may be discarded and the program continues execution
        /// </summary>
        [DisplayTextResource("SelectAnalysisTarget_Close")]
        Close,

        /// <summary>
        /// All validations and results may be discarded and program execution may terminate with no further notification
        /// </summary>
        [DisplayTextResource("SelectAnalysisTarget_Exit")]
        Exit,

        /// <summary>
        /// Find Compounds (Unknowns) Algorithm may be run and results added to the file
        /// </summary>
        [DisplayTextResource("SelectAnalysisTarget_FindCompounds")]
        FindCompounds,

        /// <summary>
        /// Unknowns (Compounds, Integration and Formulae) may be cleared
        /// </summary>
        [DisplayTextResource("SelectAnalysisTarget_ClearResults")]
        ClearResults,

        /// <summary>
        /// A plug-in algorithm may be run.
        /// </summary>
        [DisplayTextResource("SelectAnalysisTarget_RunScript")]
        RunScript,

        /// <summary>
        /// A new chromatogram can be created from the existing data
        /// </summary>
        [DisplayTextResource("SelectAnalysisTarget_Chromatogram")]
        Chromatogram,

        /// <summary>
        /// A new chromatogram can be created from the existing data
        /// </summary>
        [DisplayTextResource("SelectAnalysisTarget_ExtractChromatogram")]
        ExtractChromatogram,

        /// <summary>
        /// A new spectrum can be created from the existing data
        /// </summary>
        [DisplayTextResource("SelectAnalysisTarget_ExtractSpectrum")]
        ExtractSpectrum,

        /// <summary>
        /// A all the found compounds can be deleted from the existing data
        /// </summary>
        [DisplayTextResource("SelectAnalysisTarget_DeleteCompounds")]
        DeleteCompounds,

        /// <summary>
        /// Use given amount patterns to find best matches
        /// </summary>
        [DisplayTextResource("SelectAnalysisTarget_MatchSequence")]
        MatchSequence,

        /// <summary>
        /// Reload the analysis session back to the time it was initialy loaded
        /// </summary>
        [DisplayTextResource("SelectAnalysisTarget_Reload")]
        Reload,

        /// <summary>
        /// Export the analysis to a pre-configured Analysis Export session
        /// </summary>
        [DisplayTextResource("SelectAnalysisTarget_Export")]
        Export
    }

    /// <summary>
    /// The delegate for the selection change event.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The <see cref="SelectionChangedEventArgs"/> instance containing the event data.</param>
    public delegate void SelectionChangeEventHandler(object sender, SelectionChangedEventArgs e);

    /// <summary>
    /// Defines the actions of the copy to pcdl conflict resolution.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum SendToPCDLConflictResolution
    {
        /// <summary>
        /// Replace the existing compounds in the library.
        /// </summary>
        Replace,
        /// <summary>
        /// Skip the conflicting compound and continue adding the additional ones.
        /// </summary>
        Skip,
        /// <summary>
        /// Add a duplicate compound to the library.
        /// </summary>
        Duplicate
    }

    /// <summary>
    /// Available shoulder modes.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum ShoulderModeType
    {
        /// <summary>
        /// The OFF.
        /// </summary>
        [DisplayTextResource("ShoulderModeType_OFF")]
        OFF = 0,

        /// <summary>
        /// The drop.
        /// </summary>
        [DisplayTextResource("ShoulderModeType_Drop")]
        Drop = 1,

        /// <summary>
        /// The tangential.
        /// </summary>
        [DisplayTextResource("ShoulderModeType_Tangential")]
        Tangential = 2,
    }

    /// <summary>
    /// Defines which significant peaks are used.
    /// </summary>
    public enum SignificantPeaks
    {
        /// <summary>
        /// The unspecified.
        /// </summary>
        Unspecified = 0,
        /// <summary>
        /// The special only.
        /// </summary>
        SpecialOnly = 1,
        /// <summary>
        /// The prefer special.
        /// </summary>
        PreferSpecial = 2,
        /// <summary>
        /// The all.
        /// </summary>
        All = 4
    }

    /// <summary>
    /// Available modes to expand a single m/z value.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum SingleMzExpansionMode
    {
        /// <summary>
        /// The symmetric mz.
        /// </summary>
        [DisplayTextResource("SingleMzExpansionMode_SymmetricMz")]
        SymmetricMz,
        /// <summary>
        /// The symmetric ppm.
        /// </summary>
        [DisplayTextResource("SingleMzExpansionMode_SymmetricPpm")]
        SymmetricPpm,
        /// <summary>
        /// The asymmetric mz.
        /// </summary>
        [DisplayTextResource("SingleMzExpansionMode_AsymmetricMz")]
        AsymmetricMz,
        /// <summary>
        /// No expansion: the m/z ranges are taken as entered.
        /// </summary>
        [DisplayTextResource("SingleMzExpansionMode_Manual")]
        Manual
    }

    /// <summary>
    /// Available width types.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum SingletWidthType
    {
        /// <summary>
        /// Singlet width are unspecified. For example, search results display with 'Unspecified' singlet width.
        /// </summary>
        [DisplayTextResource("SingletWidthType_Unspecified")]
        Unspecified,
        /// <summary>
        /// Singlet width is automatically calculated
        /// </summary>
        [DisplayTextResource("SingletWidthType_Automatic")]
        Automatic,
        /// <summary>
        /// Same width for all peaks based on the default peak width
        /// </summary>
        [DisplayTextResource("SingletWidthType_Default")]
        Default,
        /// <summary>
        /// Explicitly entered singlet widths
        /// </summary>
        [DisplayTextResource("SingletWidthType_Specified")]
        Specified,
    }

    /// <summary>
    /// A struct that simply holds a column name and whether or not the order is ascending to make merging lists of these
    /// easier for the SortedResultTable
    /// </summary>
    public struct SortedTableColumns
    {
        /// <summary>
        /// The name of the column to be sorted
        /// </summary>
        public string columnName;

        /// <summary>
        /// Whether or not the order is ascending
        /// </summary>
        public bool ascending;
    }

    /// <summary>
    /// Certain types of species and their meaning. 
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum SpeciesType
    {
        /// <summary>
        /// Unknown
        /// </summary>
        [DisplayTextResource("SpeciesType_Unknown")]
        Unknown,
        /// <summary>
        /// A molecule : M.
        /// </summary>
        [DisplayTextResource("SpeciesType_Unknown")]
        Neutral,
        /// <summary>
        /// A radical (an unpaired electron that needs adjusting normally to make it even electron). 
        /// "RadicalNmer" is a species represented by M+2H. bivalent pseudo adduct
        /// </summary>
        [DisplayTextResource("SpeciesType_Radical")]
        Radical,
        /// <summary>
        /// An addition of one or more combinations nucleons and electrons . 
        /// For example, M+H, M+2H, M+K. 
        /// Tetravalent adducts are for example : 
        /// M + H3NCH2CH2NH2CH2CH2NH3
        /// over 4 hidrogens; some of whose might be replaced (as M+H3Cs(CH3)4). 
        /// Addition of 4 sodiums won't work (as M+4Na) . 
        /// </summary>
        [DisplayTextResource("SpeciesType_Adduct")]
        Adduct,
        /// <summary>
        /// A subtractions of one or more combinations nucleons and electrons that are not naturally even, and do not qualify for an Nmer. 
        /// For example, M-H, M-2H, etc. 
        /// Stand alone deducts still need to minimize unpaired electrons. (M-2H should work,M-3H shouldn't)
        /// </summary>
        [DisplayTextResource("SpeciesType_Deduct")]
        Deduct,
        /// <summary>
        /// A subtractions of one or more combinations nucleons and electrons that are not naturally even and qualify for an Nmer. 
        /// For example, M-H2O, M-CH2CH2CH2CH2. 
        /// Stand alone deducts still need to minimize unpaired electrons. 
        /// </summary>
        [DisplayTextResource("SpeciesType_Nmer")]
        Nmer,
        /// <summary>
        /// A radical that needs to be combined with others to get an EVEN electron (like M+H. M-2H+Na) 
        /// "Nmer" is a species represented by 2M+H, 3(M-HCl-NO2)-2H, etc, and can only exist if it 
        /// is associated with an N-mer molecule. For example, M-2H is not a NmerRadical, but M-H, or M-2H+H 
        /// </summary>
        [DisplayTextResource("SpeciesType_RadicalNmer")]
        RadicalNmer,
        /// <summary>
        /// Specifically for neutral losses , which allows easy CID fragmentation.
        /// The most common two are Fluoride loss and Chloride loss.
        /// </summary>
        [DisplayTextResource("SpeciesType_NeutralLoss")]
        NeutralLoss,
    }

    /// <summary>
    /// The constants that indicate the way of spectrum extraction.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum SpectrumExtractDetails
    {
        /// <summary>
        /// The unspecified.
        /// </summary>
        [DisplayTextResource("SpectrumExtractDetails_Unspecified")]
        Unspecified,

        /// <summary>
        /// Extract spectrum in average collision energy type.
        /// </summary>
        [DisplayTextResource("SpectrumExtractDetails_AvgCE")]
        AvgCE,

        /// <summary>
        /// Extract spectrum in average fragmentor voltage type.
        /// </summary>
        [DisplayTextResource("SpectrumExtractDetails_AvgFV")]
        AvgFV,
    }

    /// <summary>
    ///  Elements for the start and end points for manual integration
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    [Flags]
    public enum StartEndFlags
    {
        /// <summary>
        /// Start End Flag
        /// </summary>
        [DisplayTextResource("StartEndFlags_NoFlags")]
        NoFlags = 0x0,

        /// <summary>
        /// Start End Flag
        /// </summary>
        [DisplayTextResource("StartEndFlags_Baseline")]
        Baseline = 0x1,

        /// <summary>
        /// Start End Flag
        /// </summary>
        [DisplayTextResource("StartEndFlags_Penetration")]
        Penetration = 0x2,

        /// <summary>
        /// Start End Flag
        /// </summary>
        [DisplayTextResource("StartEndFlags_Valley")]
        Valley = 0x4,

        /// <summary>
        /// Start End Flag
        /// </summary>
        [DisplayTextResource("StartEndFlags_Horizontal")]
        Horizontal = 0x8,

        /// <summary>
        /// Start End Flag
        /// </summary>
        [DisplayTextResource("StartEndFlags_ForcedPeak")]
        ForcedPeak = 0x10,

        /// <summary>
        /// Start End Flag
        /// </summary>
        [DisplayTextResource("StartEndFlags_ManualPeak")]
        ManualPeak = 0x20
    }

    /// <summary>
    /// Available tangent skim modes.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum TangentSkimModeType
    {
        /// <summary>
        /// The standard.
        /// </summary>
        [DisplayTextResource("TangentSkimModeType_Standard")]
        Standard,

        /// <summary>
        /// The straight.
        /// </summary>
        [DisplayTextResource("TangentSkimModeType_Straight")]
        Straight,

        /// <summary>
        /// The exponential.
        /// </summary>
        [DisplayTextResource("TangentSkimModeType_Exponential")]
        Exponential,

        /// <summary>
        /// The new exponential.
        /// </summary>
        [DisplayTextResource("TangentSkimModeType_NewExponential")]
        NewExponential
    }

    /// <summary>
    /// Available TgtFlag Severities for parameters set by the factory
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum TgtFlagSeverity
    {
        /// <summary>
        /// Pass indicates that the parameter item is valid.
        /// </summary>
        [DisplayTextResource("TgtFlagSeverity_Pass")]
        Pass,

        /// <summary>
        /// Information indicates that parameter item has tempered with and a validation matches will not be performed.
        /// </summary>
        [DisplayTextResource("TgtFlagSeverity_Information")]
        Information,

        /// <summary>
        /// Warning indicates that the parameter item is tempt with.
        /// </summary>
        [DisplayTextResource("TgtFlagSeverity_Warning")]
        Warning,

        /// <summary>
        /// Error indicates that the acquisition data and the instrument have been tampered with. 
        /// Hence results in would be error. In this case , return the results any validation match should be discarded.
        /// </summary>
        [DisplayTextResource("TgtFlagSeverity_Error")]
        Error,
    }

    /// <summary>
    /// Defines the types of contextual information that may accompany the time segment demarcations.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum TimeSegmentAnnotations
    {
        /// <summary>
        /// No annotations
        /// </summary>
        [DisplayTextResource("TimeSegmentAnnotation_None")]
        None = 0,
        /// <summary>
        /// a line
        /// </summary>
        [DisplayTextResource("TimeSegmentAnnotation_Line")]
        Line,
        /// <summary>
        /// a line with description
        /// </summary>
        [DisplayTextResource("TimeSegmentAnnotation_LineAndLabel")]
        LineAndLabel,
    }

    /// <summary>
    /// The values for supported title string elements.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum TitleElementType
    {
        /// <summary>
        /// Back ground indicator of the title string.
        /// </summary>
        [DisplayTextResource("TitleElementType_BackGroundIndicator")] BackGroundIndicator,
        /// <summary>
        /// Base peak abundance of the title string.
        /// </summary>
        [DisplayTextResource("TitleElementType_BasePeakAbundance")] BasePeakAbundance,
        /// <summary>
        /// Chromatogram extraction paramters of the title string.
        /// </summary>
        [DisplayTextResource("TitleElementType_ChromExtraction")] ChromExtraction,
        /// <summary>
        /// Compound information of the title string.
        /// </summary>
        [DisplayTextResource("TitleElementType_CompoundInfo")] CompoundInfo,
        /// <summary>
        /// Data file of the title string.
        /// </summary>
        [DisplayTextResource("TitleElementType_DataFile")] DataFile,
        /// <summary>
        /// Deconvolution isotope of the title string.
        /// </summary>
        [DisplayTextResource("TitleElementType_DeconvolutionIsotopeWidth")] DeconvolutionIsotopeWidth,
        /// <summary>
        /// Device name of the title string.
        /// </summary>
        [DisplayTextResource("TitleElementType_DeviceName")] DeviceName,
        /// <summary>
        /// Fragmentation of the title string.
        /// </summary>
        [DisplayTextResource("TitleElementType_Fragmentation")] Fragmentation,
        /// <summary>
        /// Fragmentor voltage of the title string.
        /// </summary>
        [DisplayTextResource("TitleElementType_FragmentorVoltage")] FragmentorVoltage,
        /// <summary>
        /// Group identifier of the title string.
        /// </summary>
        [DisplayTextResource("TitleElementType_GroupID")] GroupID,
        /// <summary>
        /// Scan range of the title string.
        /// </summary>
        [DisplayTextResource("TitleElementType_IncludedScans")] IncludedScans,
        /// <summary>
        /// Ionization  of the title string.
        /// </summary>
        [DisplayTextResource("TitleElementType_Ionization")] Ionization,
        /// <summary>
        /// Processing history of the title string.
        /// </summary>
        [DisplayTextResource("TitleElementType_ProcessingHistory")] ProcessingHistory,
        /// <summary>
        /// Scan type of the title string.
        /// </summary>
        [DisplayTextResource("TitleElementType_ScanTypes")] ScanTypes,
        /// <summary>
        /// Spectrum type of the title string.
        /// </summary>
        [DisplayTextResource("TitleElementType_SpecTypes")] SpecTypes,
        /// <summary>
        /// ADC signal description of the title string.
        /// </summary>
        [DisplayTextResource("TitleElementType_SignalDescription")] SignalDescription,
        /// <summary>
        /// Signal name of the title string.
        /// </summary>
        [DisplayTextResource("TitleElementType_SignalName")] SignalName,
        /// <summary>
        /// The optional transition.
        /// </summary>
        [DisplayTextResource("TitleElementType_Transition")] Transition,
        /// <summary>
        /// The optional user text
        /// </summary>
        [DisplayTextResource("TitleElementType_UserText")] UserText,
        /// <summary>
        /// The optional faims information
        /// </summary>
        [DisplayTextResource("TitleSubElementType_FAIMS")] FaimsFields
    }

    /// <summary>
    /// The values for supported title string sub elements.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum TitleSubElementType
    {
        /// <summary>
        /// Back ground indicator of the title string.
        /// </summary>
        [DisplayTextResource("TitleSubElementType_BackGroundIndicator")] BackGroundIndicator,
        /// <summary>
        /// Base peak abundance of the title string.
        /// </summary>
        [DisplayTextResource("TitleSubElementType_BasePeakAbundance")] BasePeakAbundance,
        /// <summary>
        /// Charge state of the title string.
        /// </summary>
        [DisplayTextResource("TitleSubElementType_ChargeState")] ChargeState,
        /// <summary>
        /// Compound information of the title string.
        /// </summary>
        [DisplayTextResource("TitleSubElementType_CompoundInfo")] CompoundInfo,
        /// <summary>
        /// Average spectrum computation type of the title string.
        /// </summary>
        [DisplayTextResource("TitleSubElementType_ComputationType")] ComputationType,
        /// <summary>
        /// Data file of the title string.
        /// </summary>
        [DisplayTextResource("TitleSubElementType_DataFile")] DataFile,
        /// <summary>
        /// Deconvolution isotope of the title string.
        /// </summary>
        [DisplayTextResource("TitleSubElementType_DeconvolutionIsotopeWidth")] DeconvolutionIsotopeWidth,
        /// <summary>
        /// Device name of the title string.
        /// </summary>
        [DisplayTextResource("TitleSubElementType_DeviceName")] DeviceName,
        /// <summary>
        /// Collision energy of the title string.
        /// </summary>
        [DisplayTextResource("TitleSubElementType_Energy")] Energy,
        /// <summary>
        /// Fragmentation technique of the title string.
        /// </summary>
        [DisplayTextResource("TitleSubElementType_FragmentationTechnique")] FragmentationTechnique,
        /// <summary>
        /// Fragmentor voltage of the title string.
        /// </summary>
        [DisplayTextResource("TitleSubElementType_FragmentorVoltage")] FragmentorVoltage,
        /// <summary>
        /// Group identifier of the title string.
        /// </summary>
        [DisplayTextResource("TitleSubElementType_GroupID")] GroupID,
        /// <summary>
        /// Ionization  of the title string.
        /// </summary>
        [DisplayTextResource("TitleSubElementType_IonizationTechnique")] IonizationTechnique,
        /// <summary>
        /// Whether it's overall in the title string.
        /// </summary>
        [DisplayTextResource("TitleSubElementType_Overall")] Overall,
        /// <summary>
        /// Polarity of scan in the title string.
        /// </summary>
        [DisplayTextResource("TitleSubElementType_Polarity")] Polarity,
        /// <summary>
        /// Processing history of the title string.
        /// </summary>
        [DisplayTextResource("TitleSubElementType_ProcessingHistory")] ProcessingHistory,
        /// <summary>
        /// Scan range of the title string.
        /// </summary>
        [DisplayTextResource("TitleSubElementType_Range")] Range,
        /// <summary>
        /// Retention time range of the title string.
        /// </summary>
        [DisplayTextResource("TitleSubElementType_RTRange")] RTRange,
        /// <summary>
        /// Scan count of the title string.
        /// </summary>
        [DisplayTextResource("TitleSubElementType_ScanCount")] ScanCount,
        /// <summary>
        /// Scan type of the title string.
        /// </summary>
        [DisplayTextResource("TitleSubElementType_ScanTypes")] ScanTypes,
        /// <summary>
        /// ADC signal description of the title string.
        /// </summary>
        [DisplayTextResource("TitleSubElementType_SignalDescription")] SignalDescription,
        /// <summary>
        /// Signal name of the title string.
        /// </summary>
        [DisplayTextResource("TitleSubElementType_SignalName")] SignalName,
        /// <summary>
        /// Spectrum type of the title string.
        /// </summary>
        [DisplayTextResource("TitleElementType_SpecTypes")] SpecTypes,
        /// <summary>
        /// The optional user text
        /// </summary>
        [DisplayTextResource("TitleSubElementType_UserText")] UserText,
        /// <summary>
        /// The optional faims information
        /// </summary>
        [DisplayTextResource("TitleSubElementType_FAIMS")] FaimsFields
    }

    /// <summary>
    /// Available types for specified tolerance window
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum ToleranceWindowMzPpm
    {
        /// <summary>
        /// The PPM item.
        /// </summary>
        [DisplayTextResource("ToleranceWindowMzPpm_ppm")]
        ITEM_PPM,

        /// <summary>
        /// The M/Z item.
        /// </summary>
        [DisplayTextResource("ToleranceWindowMzPpm_Mz")]
        ITEM_MZ
    }

    /// <summary>
    /// The delegate for the mass subsequence dialog event.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The UIShowLinkDialogEventArgs event arguments.</param>
    public delegate void UIMassSubsequenceDialogEventHandler(object sender, UIShowLinkDialogEventArgs e);

    /// <summary>
    /// The delegate to handle a change in the selected sequence definition.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The UISelectedSequenceDefintionChangedEventArgs event arguments.</param>
    public delegate void UISelectedSequenceDefintionChangedEventHandler(object sender, UISelectedSequenceDefintionChangedEventArgs e);

    /// <summary>
    /// The delegate for the click event of the settings button in display options.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The UISettingsButtonPressEventArgs event arguments.</param>
    public delegate void UISettingsButtonPressEventHandler(object sender, UISettingsButtonPressEventArgs e);

    /// <summary>
    /// The delegate for the show link dialog event.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The UIShowLinkDialogEventArgs event arguments.</param>
    public delegate void UIShowLinkDialogEventHandler(object sender, UIShowLinkDialogEventArgs e);

    /// <summary>
    /// The delegate for the update annotation event.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The UIUpdateAnnotationEventArgs event arguments.</param>
    public delegate void UIUpdateAnnotationEventHandler(object sender, UIUpdateAnnotationEventArgs e);

    /// <summary>
    /// The delegate for the update context menu event.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The UIDisplayContextMenuEventArgs event arguments.</param>
    public delegate void UIUpdateContextMenuEventHandler(object sender, UIDisplayContextMenuEventArgs e);

    /// <summary>
    /// The delegate for the update delete event.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The event arguments.</param>
    public delegate void UIUpdateDeleteEventHandler(object sender, System.EventArgs e);

    /// <summary>
    /// The delegate for the update highlight event.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The UIUpdateHighlightEventArgs event arguments.</param>
    public delegate void UIUpdateHighlightEventHandler(object sender, UIUpdateHighlightEventArgs e);

    /// <summary>
    /// The delegate for the update highlight many event.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The UIUpdateHighlightManyEventArgs event arguments.</param>
    public delegate void UIUpdateHighlightManyEventHandler(object sender, UIUpdateHighlightManyEventArgs e);

    /// <summary>
    /// The delegate for the update highlight peaks event.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The UIDisplayHighlightPeaksEventArgs event arguments.</param>
    public delegate void UIUpdateHighlightPeaksEventHandler(object sender, UIDisplayHighlightPeaksEventArgs e);

    /// <summary>
    /// The delegate for the update mark event.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The UIUpdateMarkEventArgs event arguments.</param>
    public delegate void UIUpdateMarkEventHandler(object sender, UIUpdateMarkEventArgs e);

    /// <summary>
    /// The delegate for the view organization changed event.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="e">The UIViewOrganizationChangedEventArgs event arguments.</param>
    public delegate void UIViewOrganizationChangedEventHandler(object sender, UIViewOrganizationChangedEventArgs e);

    /// <summary>
    /// The delegate for the UIFormulaSelectedChanged event.
    /// </summary>
    /// <param name="sender">The sender of this event.</param>
    /// <param name="e">The UIFormulaSelectedChangedEventArgs event arguments.</param>
    public delegate void UIFormulaSelectedChangedEventHandler(object sender, UIFormulaSelectedChangedEventArgs e);

    /// <summary>
    /// The delegate for the UIFragmentIonChangeHighlight event.
    /// </summary>
    /// <param name="sender">The sender of this event.</param>
    /// <param name="e">The UIFragmentIonChangeHighlightEventArgs event arguments.</param>
    public delegate void UIFragmentIonChangeHighlightEventHandler(object sender, UIFragmentIonChangeHighlightEventArgs e);

    /// <summary>
    /// The delegate for the UIGraphicsAdjustPeakThreshold event sent from a display.
    /// </summary>
    /// <param name="sender">The sender of this event.</param>
    /// <param name="e">The UIGraphicsAdjustPeakThresholdEventArgs event arguments.</param>
    public delegate void UIGraphicsAdjustPeakThresholdEventHandler(object sender, UIGraphicsAdjustPeakThresholdEventArgs e);

    /// <summary>
    /// The delegate for the UIGraphicsExtractDefault event sent from a display.
    /// </summary>
    /// <param name="sender">The sender of this event.</param>
    /// <param name="e">The UIGraphicsExtractDefaultEventArgs event arguments.</param>
    public delegate void UIGraphicsExtractDefaultEventHandler(object sender, UIGraphicsExtractDefaultEventArgs e);

    /// <summary>
    /// The delegate for the UIGraphicsManualIntegration event sent from a display.
    /// </summary>
    /// <param name="sender">The sender of this event.</param>
    /// <param name="e">The UIGraphicsManualIntegrationEventArgs event arguments.</param>
    public delegate void UIGraphicsManualIntegrationEventHandler(object sender, UIGraphicsManualIntegrationEventArgs e);

    /// <summary>
    /// The delegate for the UIGraphicsMouseMode event sent from a display.
    /// </summary>
    /// <param name="sender">The sender of this event.</param>
    /// <param name="e">The UIGraphicsMouseModeEventArgs arguments.</param>
    public delegate void UIGraphicsMouseModeEventHandler(object sender, UIGraphicsMouseModeEventArgs e);

    /// <summary>
    /// The delegate for the UIGraphicsOverlaidMode event sent from a display.
    /// </summary>
    /// <param name="sender">The sender of this event.</param>
    /// <param name="e">The UIGraphicsOverlaidModeEventArgs event arguments</param>
    public delegate void UIGraphicsOverlaidModeEventHandler(object sender, UIGraphicsOverlaidModeEventArgs e);

    /// <summary>
    /// The delegate for the validation set event.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="args">The ValidationSetEventArgs event arguments.</param>
    public delegate void ValidationSetEventHandler(object sender, ValidationSetEventArgs args);

    /// <summary>
    /// Available Validation Status Values.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    [Flags]
    public enum ValidationStatus
    {
        /// <summary>
        /// The normal.
        /// </summary>
        [DisplayTextResource("ValidationStatus_Normal")]
        Normal = 0x0,

        /// <summary>
        /// The modified.
        /// </summary>
        [DisplayTextResource("ValidationStatus_Modified")]
        Modified = 0x1,

        /// <summary>
        /// The invalid.
        /// </summary>
        [DisplayTextResource("ValidationStatus_Invalid")]
        Invalid = 0x2
    }

    /// <summary>
    /// The delegate for the value change event.
    /// </summary>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="args">The ValueChangeEventArgs containing the event arguments.</param>
    public delegate void ValueChangeEventHandler(object sender, ValueChangeEventArgs args);

    /// <summary>
    /// The normalization types for spectrum y-axis units.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum YNormalizationType
    {
        /// <summary>
        /// Normalized to each spectrum item.
        /// </summary>
        [DisplayTextResource("YNormalizationType_EachObject")]
        Each,
        /// <summary>
        /// Normalized to the max intensity of all spectra.
        /// </summary>
        [DisplayTextResource("YNormalizationType_AllObject")]
        All, 
        /// <summary>
        /// None normalization.
        /// </summary>
        [DisplayTextResource("YNormalizationType_None")]
        None,
    }

    /// <summary>
    /// Defines the types of spectrum y-axis units.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum YUnitType
    {
        /// <summary>
        /// According to absolute intensity.
        /// </summary>
        [DisplayTextResource("YUnitType_Absolute")]
        Absolute,

        /// <summary>
        /// According to normalized intensity.
        /// </summary>
        [DisplayTextResource("YUnitType_Normalized")]
        Normalized
    }

    /// <summary>
    /// Defines the type of expansion to perform on range of RT when doing single compound extraction.
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum RtExpansionMode
    {
        /// <summary>
        /// Expand range of RT by the same amount to both directions.
        /// </summary>
        [DisplayTextResource("RtExpansionMode_SymmetricRt")]
        SymmetricRt,
        /// <summary>
        /// Expand range of RT by different amounts for each direction.
        /// </summary>
        [DisplayTextResource("RtExpansionMode_AsymmetricRt")]
        AsymmetricRt
    }
}
