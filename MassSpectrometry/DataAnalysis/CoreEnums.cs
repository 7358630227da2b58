using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>The unit of a data value. Values stay below 256: units are serialized as bytes.</summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum DataUnit
    {
        [DisplayTextResource("DataUnit_Unspecified")]
        Unknown,
        [DisplayTextResource("DataUnit_Mixed")]
        Mixed,
        [DisplayTextResource("DataUnit_Abundance")]
        Abundance,
        [DisplayTextResource("DataUnit_AbsorbanceUnits")]
        AbsorbanceUnits,
        [DisplayTextResource("DataUnit_Daltons")]
        Daltons,
        [DisplayTextResource("DataUnit_AMU")]
        AMU,
        [DisplayTextResource("DataUnit_Mass")]
        Mass,
        [DisplayTextResource("DataUnit_Thompsons")]
        Thompsons,
        [DisplayTextResource("DataUnit_TimeHours")]
        TimeHours,
        [DisplayTextResource("DataUnit_Minutes")]
        TimeMinutes,
        [DisplayTextResource("DataUnit_Seconds")]
        TimeSeconds,
        [DisplayTextResource("DataUnit_Milliseconds")]
        TimeMilliseconds,
        [DisplayTextResource("DataUnit_Microseconds")]
        Microseconds,
        [DisplayTextResource("DataUnit_Nanoseconds")]
        Nanoseconds,
        [DisplayTextResource("DataUnit_Nanometers")]
        Nanometers,
        [DisplayTextResource("DataUnit_ScanNumber")]
        ScanNumber,
        [DisplayTextResource("DataUnit_Cycles")]
        Cycles,
        [DisplayTextResource("DataUnit_DriftTimeMin")]
        DriftTimeMin,
        [DisplayTextResource("DataUnit_DriftTimeSec")]
        DriftTimeSec,
        [DisplayTextResource("DataUnit_DriftTimeMsec")]
        DriftTimeMsec,
        [DisplayTextResource("DataUnit_MassDefectDaltons")]
        MassDefectDaltons,
        [DisplayTextResource("DataUnit_MassDefectMillidaltons")]
        MassDefectMillidaltons,
        [DisplayTextResource("DataUnit_MassDefectPercent")]
        MassDefectPercent,
        [DisplayTextResource("DataUnit_AbsoluteMassErrorLabel")]
        AbsoluteMassErrorLabel,
        [DisplayTextResource("DataUnit_MillidaltonError")]
        MillidaltonError,
        [DisplayTextResource("DataUnit_PartsPerMillion")]
        PartsPerMillion,
        [DisplayTextResource("DataUnit_PartsPerBillion")]
        PartsPerBillion,
        [DisplayTextResource("DataUnit_Relative100")]
        Relative100,
        [DisplayTextResource("DataUnit_ElectronVolts")]
        ElectronVolts,
        [DisplayTextResource("DataUnit_Volts")]
        Volts,
    }

    /// <summary>The kind of quantity a data value is. Values stay below 256: value types are serialized as bytes.</summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum DataValueType
    {
        [DisplayTextResource("DataValueType_Unspecified")]
        UNSPECIFIED,
        [DisplayTextResource("DataValueType_Mixed")]
        Mixed,
        [DisplayTextResource("DataValueType_AcqTime")]
        RetentionTime,
        [DisplayTextResource("DataValueType_RetentionTimeMin")]
        RetentionTimeMin,
        [DisplayTextResource("DataValueType_RetentionTimeMSec")]
        RetentionTimeMSec,
        [DisplayTextResource("DataValueType_ScanNumber")]
        ScanNumber,
        [DisplayTextResource("DataValueType_ScanCount")]
        ScanCount,
        [DisplayTextResource("DataValueType_FlightTime")]
        FlightTime,
        [DisplayTextResource("DataValueType_DriftTime")]
        DriftTime,
        [DisplayTextResource("DataValueType_DriftTimeMin")]
        DriftTimeMin,
        [DisplayTextResource("DataValueType_DriftTimeMSec")]
        DriftTimeMSec,
        [DisplayTextResource("DataValueType_IMDriftTime")]
        IMDriftTime,
        [DisplayTextResource("DataValueType_IMFragVoltage")]
        IMFragVoltage,
        [DisplayTextResource("DataValueType_MassToCharge")]
        MassToCharge,
        [DisplayTextResource("DataValueType_Mass")]
        Mass,
        [DisplayTextResource("DataValueType_MSMSMass")]
        MSMSMass,
        [DisplayTextResource("DataValueType_MSMSMassError")]
        MSMSMassError,
        [DisplayTextResource("DataValueType_AbsoluteMassError")]
        AbsoluteMassError,
        [DisplayTextResource("DataValueType_RelativeMassError")]
        RelativeMassError,
        [DisplayTextResource("DataValueType_RelativePPMError")]
        RelativePPMError,
        [DisplayTextResource("DataValueType_MassDefect")]
        MassDefect,
        [DisplayTextResource("DataValueType_RelativeMassDefect")]
        RelativeMassDefect,
        [DisplayTextResource("DataValueType_IsotopeSpacing")]
        IsotopeSpacing,
        [DisplayTextResource("DataValueType_ChargeState")]
        ChargeState,
        [DisplayTextResource("DataValueType_ChemFormulaDBE")]
        ChemFormulaDBE,
        [DisplayTextResource("DataValueType_CollisionEnergy")]
        CollisionEnergy,
        [DisplayTextResource("DataValueType_IonAbundance")]
        AbundanceCounts,
        [DisplayTextResource("DataValueType_IonCount")]
        IonCount,
        [DisplayTextResource("DataValueType_RelativeIsotopeAbundance")]
        RelativeIsotopeAbundance,
        [DisplayTextResource("DataValueType_Area")]
        Area,
        [DisplayTextResource("DataValueType_Width")]
        Width,
        [DisplayTextResource("DataValueType_SignalToNoise")]
        SignalToNoise,
        [DisplayTextResource("DataValueType_SpectrumScore")]
        SpectrumScore,
        [DisplayTextResource("DataValueType_Wavelength")]
        Wavelength,
        [DisplayTextResource("DataValueType_OpticalAbsorption")]
        OpticalAbsorption,
        [DisplayTextResource("DataValueType_OpticalEmission")]
        OpticalEmission,
        [DisplayTextResource("DataValueType_RefractiveIndex")]
        RefractiveIndex,
        [DisplayTextResource("DataValueType_Conductivity")]
        Conductivity,
        [DisplayTextResource("DataValueType_Current")]
        Current,
        [DisplayTextResource("DataValueType_Voltage")]
        Voltage,
        [DisplayTextResource("DataValueType_Response")]
        Response,
        [DisplayTextResource("DataValueType_Double")]
        Double,
        [DisplayTextResource("DataValueType_SgFloat")]
        SgFloat,
    }

    /// <summary>The polarity of the ions of a scan.</summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum IonPolarity
    {
        [DisplayTextResource("IonPolarity_Positive")]
        Positive,
        [DisplayTextResource("IonPolarity_Negative")]
        Negative,
        [DisplayTextResource("IonPolarity_Mixed")]
        Both,
        [DisplayTextResource("IonPolarity_Unassigned")]
        Unspecified,
    }

    /// <summary>The scan type of MS data; values are flags, so a set of scan types is one value.</summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    [Flags]
    public enum MSScanType
    {
        [DisplayTextResource("MSScanType_Unspecified")]
        Unspecified = 0,
        [DisplayTextResource("MSScanType_Scan")]
        Scan = 1,
        [DisplayTextResource("MSScanType_SelectedIon")]
        SelectedIon = 2,
        [DisplayTextResource("MSScanType_ProductIon")]
        ProductIon = 4,
        [DisplayTextResource("MSScanType_PrecursorIon")]
        PrecursorIon = 8,
        [DisplayTextResource("MSScanType_NeutralLoss")]
        NeutralLoss = 16,
        [DisplayTextResource("MSScanType_NeutralGain")]
        NeutralGain = 32,
        [DisplayTextResource("MSScanType_MultipleReaction")]
        MultipleReaction = 64,
        [DisplayTextResource("MSScanType_HighResolutionScan")]
        HighResolutionScan = 128,
        [DisplayTextResource("MSScanType_EnhancedSIM")]
        EnhancedSIM = 256,
        [DisplayTextResource("MSScanType_MultipleIonMonitoring")]
        MultipleIonMonitoring = 512,
        [DisplayTextResource("MSScanType_MultipleIonMonitoringEMSN")]
        MultipleIonMonitoringEMSN = 1024,
        [DisplayTextResource("MSScanType_AllMS")]
        All_MS1 = Scan | SelectedIon | HighResolutionScan | EnhancedSIM | MultipleIonMonitoring | MultipleIonMonitoringEMSN,
        [DisplayTextResource("MSScanType_AllMSN")]
        All_MS2 = ProductIon | PrecursorIon | NeutralLoss | NeutralGain | MultipleReaction,
        [DisplayTextResource("MSScanType_All")]
        All = All_MS1 | All_MS2,
    }

    /// <summary>The MS level of scans.</summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum MSLevel
    {
        [DisplayTextResource("MSLevel_All")]
        All,
        [DisplayTextResource("MSLevel_MS")]
        MS,
        [DisplayTextResource("MSLevel_MSMS")]
        MS2,
        Unknown,
    }

    /// <summary>The kind of a chromatogram.</summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum ChromType
    {
        [DisplayTextResource("ChromType_Unspecified")]
        Unspecified,
        [DisplayTextResource("ChromType_TotalIon")]
        TotalIon,
        [DisplayTextResource("ChromType_BasePeak")]
        BasePeak,
        [DisplayTextResource("ChromType_ExtractedIon")]
        ExtractedIon,
        SIM,
        XEIC,
        [DisplayTextResource("ChromType_ExtractedCompound")]
        ExtractedCompound,
        [DisplayTextResource("ChromType_NeutralLoss")]
        NeutralLoss,
        [DisplayTextResource("ChromType_ExtractedWavelength")]
        ExtractedWavelength,
        [DisplayTextResource("ChromType_TotalWavelength")]
        TotalWavelength,
        [DisplayTextResource("ChromType_Signal")]
        Signal,
        [DisplayTextResource("ChromType_AdcSignal")]
        AdcSignal,
        [DisplayTextResource("ChromType_InstrumentParameter")]
        InstrumentParameter,
    }

    /// <summary>The kind of a spectrum.</summary>
    public enum SpecType
    {
        MassSpectrum,
        Spectrum,
        UVSpectrum,
        Deconvoluted,
    }

    /// <summary>The kind of an instrument device.</summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum DeviceType
    {
        [DisplayTextResource("DeviceType_Unknown")]
        Unknown,
        [DisplayTextResource("DeviceType_Mixed")]
        Mixed,
        [DisplayTextResource("DeviceType_ALS")]
        ALS,
        [DisplayTextResource("DeviceType_WellPlateSampler")]
        WellPlateSampler,
        [DisplayTextResource("DeviceType_MicroWellPlateSampler")]
        MicroWellPlateSampler,
        [DisplayTextResource("DeviceType_CTC")]
        CTC,
        [DisplayTextResource("DeviceType_IsocraticPump")]
        IsocraticPump,
        [DisplayTextResource("DeviceType_BinaryPump")]
        BinaryPump,
        [DisplayTextResource("DeviceType_QuaternaryPump")]
        QuaternaryPump,
        [DisplayTextResource("DeviceType_CapillaryPump")]
        CapillaryPump,
        [DisplayTextResource("DeviceType_NanoPump")]
        NanoPump,
        [DisplayTextResource("DeviceType_ThermostattedColumnCompartment")]
        ThermostattedColumnCompartment,
        [DisplayTextResource("DeviceType_CANValves")]
        CANValves,
        [DisplayTextResource("DeviceType_ChipCube")]
        ChipCube,
        [DisplayTextResource("DeviceType_DiodeArrayDetector")]
        DiodeArrayDetector,
        [DisplayTextResource("DeviceType_MultiWavelengthDetector")]
        MultiWavelengthDetector,
        [DisplayTextResource("DeviceType_VariableWavelengthDetector")]
        VariableWavelengthDetector,
        [DisplayTextResource("DeviceType_RefractiveIndexDetector")]
        RefractiveIndexDetector,
        [DisplayTextResource("DeviceType_FlameIonizationDetector")]
        FlameIonizationDetector,
        [DisplayTextResource("DeviceType_ThermalConductivityDetector")]
        ThermalConductivityDetector,
        [DisplayTextResource("DeviceType_AnalogDigitalConverter")]
        AnalogDigitalConverter,
        [DisplayTextResource("DeviceType_Quadrupole")]
        Quadrupole,
        [DisplayTextResource("DeviceType_TandemQuadrupole")]
        TandemQuadrupole,
        [DisplayTextResource("DeviceType_IonTrap")]
        IonTrap,
        [DisplayTextResource("DeviceType_TimeOfFlight")]
        TimeOfFlight,
        [DisplayTextResource("DeviceType_QuadrupoleTimeOfFlight")]
        QuadrupoleTimeOfFlight,
    }

    /// <summary>The ionization mode of MS data.</summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum IonizationMode
    {
        [DisplayTextResource("IonizationMode_Unspecified")]
        Unspecified,
        [DisplayTextResource("IonizationMode_Mixed")]
        Mixed,
        [DisplayTextResource("IonizationMode_EI")]
        EI,
        [DisplayTextResource("IonizationMode_CI")]
        CI,
        [DisplayTextResource("IonizationMode_Esi")]
        Esi,
        [DisplayTextResource("IonizationMode_NanoEsi")]
        NanoEsi,
        [DisplayTextResource("IonizationMode_Apci")]
        Apci,
        [DisplayTextResource("IonizationMode_Appi")]
        Appi,
        [DisplayTextResource("IonizationMode_Maldi")]
        Maldi,
        [DisplayTextResource("IonizationMode_MsChip")]
        MsChip,
    }

    /// <summary>How MS spectra are stored.</summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum MSStorageMode
    {
        [DisplayTextResource("MSStorageMode_Unspecified")]
        Unspecified,
        [DisplayTextResource("MSStorageMode_Mixed")]
        Mixed,
        [DisplayTextResource("MSStorageMode_ProfileSpectrum")]
        ProfileSpectrum,
        [DisplayTextResource("MSStorageMode_PeakDetectedSpectrum")]
        PeakDetectedSpectrum,
    }

    /// <summary>Which stored form of MS spectra to read.</summary>
    public enum DesiredMSStorageType
    {
        All,
        PeakElseProfile,
    }

    /// <summary>The smoothing function.</summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum SmoothingFunctionType
    {
        None,
        [DisplayTextResource("SmoothingFunctionType_Gaussian")]
        Gaussian,
        [DisplayTextResource("SmoothingFunctionType_QuadraticCubicSG")]
        SavitzkyGolay23,
        [DisplayTextResource("SmoothingFunctionType_QuarticQuinticSG")]
        SavitzkyGolay45,
    }

    /// <summary>How an uncertainty is given.</summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum UncertaintyType
    {
        [DisplayTextResource("UncertaintyType_Absolute")]
        Absolute,
        [DisplayTextResource("UncertaintyType_PartsPerMillion")]
        PartsPerMillion,
    }

    /// <summary>The TOF calibration formula.</summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum TofCalibrationFormula
    {
        [DisplayTextResource("TofCalibrationFormula_Unspecified")]
        Unspecified,
        [DisplayTextResource("TofCalibrationFormula_Mixed")]
        Mixed,
        [DisplayTextResource("TofCalibrationFormula_Traditional")]
        Traditional,
        [DisplayTextResource("TofCalibrationFormula_Polynomial")]
        Polynomial,
        [DisplayTextResource("TofCalibrationFormula_FourTerm")]
        FourTerm,
    }

    /// <summary>The TOF calibration technique.</summary>
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum TofCalibrationTechnique
    {
        [DisplayTextResource("TofCalibrationTechnique_Unspecified")]
        Unspecified,
        [DisplayTextResource("TofCalibrationTechnique_Mixed")]
        Mixed,
        [DisplayTextResource("TofCalibrationTechnique_InternalReference")]
        InternalReference,
        [DisplayTextResource("TofCalibrationTechnique_ExternalReference")]
        ExternalReference,
    }

    /// <summary>The form of a text for a value.</summary>
    public enum StringType
    {
        EXPRESSION,
    }

    /// <summary>The letter case of a text.</summary>
    public enum StringCasing
    {
        NONE,
    }

    /// <summary>The chromatographic separation of a data file.</summary>
    public enum SeparationTechnique
    {
        Undefined,
        Chromatographic,
    }

    // Kinds named by the data-access contracts; their members are not known.
    public enum StoredDataType { }
    public enum SpecSubType { }
    public enum ChromSubType { }
    public enum SampleCategory { }
    public enum FragmentationMode { }
    public enum FrameRegionShape { }
    public enum IonDetectorMode { }
    public enum MeasurementType { }
    public enum IRMStatus { }
}
