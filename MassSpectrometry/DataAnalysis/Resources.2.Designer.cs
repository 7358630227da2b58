namespace Agilent.MassSpectrometry.DataAnalysis {
    using System;
    
    
    internal partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Minutes.
        /// </summary>
        internal static string DataUnit_Minutes_D {
            get {
                return ResourceManager.GetString("DataUnit_Minutes_D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to mixed.
        /// </summary>
        internal static string DataUnit_Mixed {
            get {
                return ResourceManager.GetString("DataUnit_Mixed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mixed.
        /// </summary>
        internal static string DataUnit_Mixed_A {
            get {
                return ResourceManager.GetString("DataUnit_Mixed_A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mixed.
        /// </summary>
        internal static string DataUnit_Mixed_D {
            get {
                return ResourceManager.GetString("DataUnit_Mixed_D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to nanometers.
        /// </summary>
        internal static string DataUnit_Nanometers {
            get {
                return ResourceManager.GetString("DataUnit_Nanometers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nanometers.
        /// </summary>
        internal static string DataUnit_Nanometers_A {
            get {
                return ResourceManager.GetString("DataUnit_Nanometers_A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nanometers.
        /// </summary>
        internal static string DataUnit_Nanometers_D {
            get {
                return ResourceManager.GetString("DataUnit_Nanometers_D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to nanoseconds.
        /// </summary>
        internal static string DataUnit_Nanoseconds {
            get {
                return ResourceManager.GetString("DataUnit_Nanoseconds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nanoseconds.
        /// </summary>
        internal static string DataUnit_Nanoseconds_A {
            get {
                return ResourceManager.GetString("DataUnit_Nanoseconds_A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nanoseconds.
        /// </summary>
        internal static string DataUnit_Nanoseconds_D {
            get {
                return ResourceManager.GetString("DataUnit_Nanoseconds_D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to scan number.
        /// </summary>
        internal static string DataUnit_ScanNumber {
            get {
                return ResourceManager.GetString("DataUnit_ScanNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scan Number.
        /// </summary>
        internal static string DataUnit_ScanNumber_A {
            get {
                return ResourceManager.GetString("DataUnit_ScanNumber_A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scan Number.
        /// </summary>
        internal static string DataUnit_ScanNumber_D {
            get {
                return ResourceManager.GetString("DataUnit_ScanNumber_D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to seconds.
        /// </summary>
        internal static string DataUnit_Seconds {
            get {
                return ResourceManager.GetString("DataUnit_Seconds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Seconds.
        /// </summary>
        internal static string DataUnit_Seconds_A {
            get {
                return ResourceManager.GetString("DataUnit_Seconds_A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Seconds.
        /// </summary>
        internal static string DataUnit_Seconds_D {
            get {
                return ResourceManager.GetString("DataUnit_Seconds_D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to thompsons.
        /// </summary>
        internal static string DataUnit_Thompsons {
            get {
                return ResourceManager.GetString("DataUnit_Thompsons", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thompsons.
        /// </summary>
        internal static string DataUnit_Thompsons_A {
            get {
                return ResourceManager.GetString("DataUnit_Thompsons_A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thompsons.
        /// </summary>
        internal static string DataUnit_Thompsons_D {
            get {
                return ResourceManager.GetString("DataUnit_Thompsons_D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to unspecified.
        /// </summary>
        internal static string DataUnit_Unspecified {
            get {
                return ResourceManager.GetString("DataUnit_Unspecified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unspecified.
        /// </summary>
        internal static string DataUnit_Unspecified_A {
            get {
                return ResourceManager.GetString("DataUnit_Unspecified_A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unspecified.
        /// </summary>
        internal static string DataUnit_Unspecified_D {
            get {
                return ResourceManager.GetString("DataUnit_Unspecified_D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Acquisition time : location in an acquisition data set at which data is collected.  基本功能 ask : Acquisition time.
        /// </summary>
        internal static string DataValueType_AcqTime {
            get {
                return ResourceManager.GetString("DataValueType_AcqTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Conductivity : measurement of electric conductivity.  基本功能 ask : Conductivity.
        /// </summary>
        internal static string DataValueType_Conductivity {
            get {
                return ResourceManager.GetString("DataValueType_Conductivity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current : measurement of electric current of leakage, ion influx, etc.  Usually measured in nanoAmperes.  基本功能 ask : Current.
        /// </summary>
        internal static string DataValueType_Current {
            get {
                return ResourceManager.GetString("DataValueType_Current", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flight time : measurement of time for particle or other object to travel e.g. from MS source to detector.  基本功能 ask : Flight time.
        /// </summary>
        internal static string DataValueType_FlightTime {
            get {
                return ResourceManager.GetString("DataValueType_FlightTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ion abundance : measurement of abundance or counts/ intensity of ion(s), e.g. at a particular m/ z or retention time.  基本功能 ask : Ion abundance.
        /// </summary>
        internal static string DataValueType_IonAbundance {
            get {
                return ResourceManager.GetString("DataValueType_IonAbundance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unspecified.
        /// </summary>
        internal static string DataValueType_Is_Unspecified {
            get {
                return ResourceManager.GetString("DataValueType_Is_Unspecified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mass : measurement of mass through known flow or other methods.  基本功能 ask : Mass.
        /// </summary>
        internal static string DataValueType_Mass {
            get {
                return ResourceManager.GetString("DataValueType_Mass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MassToCharge : m/z or m*z.
        /// </summary>
        internal static string DataValueType_MassToCharge {
            get {
                return ResourceManager.GetString("DataValueType_MassToCharge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unspecified.
        /// </summary>
        internal static string DataValueType_Mixed {
            get {
                return ResourceManager.GetString("DataValueType_Mixed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Optical Absorption : measurement of optical absorption.  基本功能 ask : Optical Absorption.
        /// </summary>
        internal static string DataValueType_OpticalAbsorption {
            get {
                return ResourceManager.GetString("DataValueType_OpticalAbsorption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Optical Emission : measurement of optical emission, whether fluorescence, phosphorescence, etc..  基本功能 ask : Optical Emission.
        /// </summary>
        internal static string DataValueType_OpticalEmission {
            get {
                return ResourceManager.GetString("DataValueType_OpticalEmission", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RefractiveIndex : measurements of index of refraction, as in flow rate detectors and other applications.  基本功能 ask : RefractiveIndex.
        /// </summary>
        internal static string DataValueType_RefractiveIndex {
            get {
                return ResourceManager.GetString("DataValueType_RefractiveIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Response : das or calculated signal from a system designed for detection and/or quantitation of an individual constituent of a sample.  基本功能 ask : Response.
        /// </summary>
        internal static string DataValueType_Response {
            get {
                return ResourceManager.GetString("DataValueType_Response", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scan Number : number or label for a scan or portion of data (usually specified) that is being subtracted, averaged, etc.  基本功能 ask : Scan Number.
        /// </summary>
        internal static string DataValueType_ScanNumber {
            get {
                return ResourceManager.GetString("DataValueType_ScanNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unspecified.
        /// </summary>
        internal static string DataValueType_Unspecified {
            get {
                return ResourceManager.GetString("DataValueType_Unspecified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Voltage : measurement of voltage at a particular point.  基本功能 ask : Voltage
        /// </summary>
        internal static string DataValueType_Voltage {
            get {
                return ResourceManager.GetString("DataValueType_Voltage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wavelength : measurement of optical light wavelength (including optical absorption and emission).  基本功能 ask : Wavelength.
        /// </summary>
        internal static string DataValueType_Wavelength {
            get {
                return ResourceManager.GetString("DataValueType_Wavelength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to analysis-centric.
        /// </summary>
        internal static string DataView_AnalysisCentric {
            get {
                return ResourceManager.GetString("DataView_AnalysisCentric", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to data-centric.
        /// </summary>
        internal static string DataView_DataCentric {
            get {
                return ResourceManager.GetString("DataView_DataCentric", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum Entropy.
        /// </summary>
        internal static string DeconvolutionAlgorithmType_MaximumEntropy {
            get {
                return ResourceManager.GetString("DeconvolutionAlgorithmType_MaximumEntropy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Peak Modeling.
        /// </summary>
        internal static string DeconvolutionAlgorithmType_PeakModeling {
            get {
                return ResourceManager.GetString("DeconvolutionAlgorithmType_PeakModeling", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Automatic.
        /// </summary>
        internal static string DeconvolutionIsotopeWidthType_Automatic {
            get {
                return ResourceManager.GetString("DeconvolutionIsotopeWidthType_Automatic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Old Automatic.
        /// </summary>
        internal static string DeconvolutionIsotopeWidthType_OldAutomatic {
            get {
                return ResourceManager.GetString("DeconvolutionIsotopeWidthType_OldAutomatic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Specified.
        /// </summary>
        internal static string DeconvolutionIsotopeWidthType_Specified {
            get {
                return ResourceManager.GetString("DeconvolutionIsotopeWidthType_Specified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 5-Point.
        /// </summary>
        internal static string DetectionFilteringType_FivePoint {
            get {
                return ResourceManager.GetString("DetectionFilteringType_FivePoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 9-Point.
        /// </summary>
        internal static string DetectionFilteringType_NinePoint {
            get {
                return ResourceManager.GetString("DetectionFilteringType_NinePoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 7-Point.
        /// </summary>
        internal static string DetectionFilteringType_SevenPoint {
            get {
                return ResourceManager.GetString("DetectionFilteringType_SevenPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Autosampler.
        /// </summary>
        internal static string DeviceType_ALS {
            get {
                return ResourceManager.GetString("DeviceType_ALS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Analog Digital Converter.
        /// </summary>
        internal static string DeviceType_AnalogDigitalConverter {
            get {
                return ResourceManager.GetString("DeviceType_AnalogDigitalConverter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Binary Pump.
        /// </summary>
        internal static string DeviceType_BinaryPump {
            get {
                return ResourceManager.GetString("DeviceType_BinaryPump", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CAN Valves.
        /// </summary>
        internal static string DeviceType_CANValves {
            get {
                return ResourceManager.GetString("DeviceType_CANValves", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Capillary Pump.
        /// </summary>
        internal static string DeviceType_CapillaryPump {
            get {
                return ResourceManager.GetString("DeviceType_CapillaryPump", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ChipCube.
        /// </summary>
        internal static string DeviceType_ChipCube {
            get {
                return ResourceManager.GetString("DeviceType_ChipCube", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CTC PAL.
        /// </summary>
        internal static string DeviceType_CTC {
            get {
                return ResourceManager.GetString("DeviceType_CTC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diode Array Detector.
        /// </summary>
        internal static string DeviceType_DiodeArrayDetector {
            get {
                return ResourceManager.GetString("DeviceType_DiodeArrayDetector", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flame Ionization Detector.
        /// </summary>
        internal static string DeviceType_FlameIonizationDetector {
            get {
                return ResourceManager.GetString("DeviceType_FlameIonizationDetector", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IonTrap.
        /// </summary>
        internal static string DeviceType_IonTrap {
            get {
                return ResourceManager.GetString("DeviceType_IonTrap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Isocratic Pump.
        /// </summary>
        internal static string DeviceType_IsocraticPump {
            get {
                return ResourceManager.GetString("DeviceType_IsocraticPump", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Micro Well Plate Sampler.
        /// </summary>
        internal static string DeviceType_MicroWellPlateSampler {
            get {
                return ResourceManager.GetString("DeviceType_MicroWellPlateSampler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unspecified.
        /// </summary>
        internal static string DeviceType_Mixed {
            get {
                return ResourceManager.GetString("DeviceType_Mixed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multi-Wavelength Detector.
        /// </summary>
        internal static string DeviceType_MultiWavelengthDetector {
            get {
                return ResourceManager.GetString("DeviceType_MultiWavelengthDetector", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nano Pump.
        /// </summary>
        internal static string DeviceType_NanoPump {
            get {
                return ResourceManager.GetString("DeviceType_NanoPump", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Quadrupole.
        /// </summary>
        internal static string DeviceType_Quadrupole {
            get {
                return ResourceManager.GetString("DeviceType_Quadrupole", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Quadrupole Time of Flight.
        /// </summary>
        internal static string DeviceType_QuadrupoleTimeOfFlight {
            get {
                return ResourceManager.GetString("DeviceType_QuadrupoleTimeOfFlight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Quaternary Pump.
        /// </summary>
        internal static string DeviceType_QuaternaryPump {
            get {
                return ResourceManager.GetString("DeviceType_QuaternaryPump", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Refractive Index Detector.
        /// </summary>
        internal static string DeviceType_RefractiveIndexDetector {
            get {
                return ResourceManager.GetString("DeviceType_RefractiveIndexDetector", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Triple Quadrupole.
        /// </summary>
        internal static string DeviceType_TandemQuadrupole {
            get {
                return ResourceManager.GetString("DeviceType_TandemQuadrupole", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thermal Conductivity Detector.
        /// </summary>
        internal static string DeviceType_ThermalConductivityDetector {
            get {
                return ResourceManager.GetString("DeviceType_ThermalConductivityDetector", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thermostatted Column Compartment.
        /// </summary>
        internal static string DeviceType_ThermostattedColumnCompartment {
            get {
                return ResourceManager.GetString("DeviceType_ThermostattedColumnCompartment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time of Flight.
        /// </summary>
        internal static string DeviceType_TimeOfFlight {
            get {
                return ResourceManager.GetString("DeviceType_TimeOfFlight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown.
        /// </summary>
        internal static string DeviceType_Unknown {
            get {
                return ResourceManager.GetString("DeviceType_Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Variable Wavelength Detector.
        /// </summary>
        internal static string DeviceType_VariableWavelengthDetector {
            get {
                return ResourceManager.GetString("DeviceType_VariableWavelengthDetector", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Well Plate Sampler.
        /// </summary>
        internal static string DeviceType_WellPlateSampler {
            get {
                return ResourceManager.GetString("DeviceType_WellPlateSampler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        internal static string DialogButtons_Cancel {
            get {
                return ResourceManager.GetString("DialogButtons_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default.
        /// </summary>
        internal static string DialogButtons_Default {
            get {
                return ResourceManager.GetString("DialogButtons_Default", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        internal static string DialogButtons_OK {
            get {
                return ResourceManager.GetString("DialogButtons_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Digits After Decimal.
        /// </summary>
        internal static string DisplayPrecisionType_DigitsAfterDecimal {
            get {
                return ResourceManager.GetString("DisplayPrecisionType_DigitsAfterDecimal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exponential.
        /// </summary>
        internal static string DisplayPrecisionType_Exponential {
            get {
                return ResourceManager.GetString("DisplayPrecisionType_Exponential", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Significant Digits.
        /// </summary>
        internal static string DisplayPrecisionType_SignificantDigits {
            get {
                return ResourceManager.GetString("DisplayPrecisionType_SignificantDigits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connected.
        /// </summary>
        internal static string DrawingMode_Connected {
            get {
                return ResourceManager.GetString("DrawingMode_Connected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Line.
        /// </summary>
        internal static string DrawingMode_Line {
            get {
                return ResourceManager.GetString("DrawingMode_Line", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Point.
        /// </summary>
        internal static string DrawingMode_Point {
            get {
                return ResourceManager.GetString("DrawingMode_Point", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Da.
        /// </summary>
        internal static string E_MASSWINDOWTYPE_Da {
            get {
                return ResourceManager.GetString("E_MASSWINDOWTYPE_Da", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ppm.
        /// </summary>
        internal static string E_MASSWINDOWTYPE_Ppm {
            get {
                return ResourceManager.GetString("E_MASSWINDOWTYPE_Ppm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DnaPointMutation.
        /// </summary>
        internal static string E_MATCH_MASS_SETS_ITEM_DNA_POINT_MUTATION {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_DNA_POINT_MUTATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ExtraAminoAcid.
        /// </summary>
        internal static string E_MATCH_MASS_SETS_ITEM_EXTRA_AMINO_ACID {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_EXTRA_AMINO_ACID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fmoc: Fmoc=222.02341.
        /// </summary>
        internal static string E_MATCH_MASS_SETS_ITEM_FMOC {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_FMOC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IgG (Immunoglobulin G) glycoforms.
        /// </summary>
        internal static string E_MATCH_MASS_SETS_ITEM_IMMUNOGLOBULINGLYCOFORMS {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_IMMUNOGLOBULINGLYCOFORMS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IncompleteDigest.
        /// </summary>
        internal static string E_MATCH_MASS_SETS_ITEM_INCOMPLETE_DIGEST {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_INCOMPLETE_DIGEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IntactOligonucleotide.
        /// </summary>
        internal static string E_MATCH_MASS_SETS_ITEM_INTACT_OLIGONUCLEOTIDE {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_INTACT_OLIGONUCLEOTIDE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IntactPeptide.
        /// </summary>
        internal static string E_MATCH_MASS_SETS_ITEM_INTACT_PEPTIDE {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_INTACT_PEPTIDE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IntactProtein.
        /// </summary>
        internal static string E_MATCH_MASS_SETS_ITEM_INTACT_PROTEIN {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_INTACT_PROTEIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MassMatch.
        /// </summary>
        internal static string E_MATCH_MASS_SETS_ITEM_MASS_MATCH {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_MASS_MATCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MissingAminoAcid.
        /// </summary>
        internal static string E_MATCH_MASS_SETS_ITEM_MISSING_AMINO_ACID {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_MISSING_AMINO_ACID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NoEnzymeDigestion.
        /// </summary>
        internal static string E_MATCH_MASS_SETS_ITEM_No_ENZYME_DIGESTION {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_No_ENZYME_DIGESTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NotMatch.
        /// </summary>
        internal static string E_MATCH_MASS_SETS_ITEM_NOT_MATCH {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_NOT_MATCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OligonucleotideTruncations.
        /// </summary>
        internal static string E_MATCH_MASS_SETS_ITEM_OLIGONUCLEOTIDE_TRUNCATIONS {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_OLIGONUCLEOTIDE_TRUNCATIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PredictedModifications.
        /// </summary>
        internal static string E_MATCH_MASS_SETS_ITEM_PREDICTED_MODIFICATIONS {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_PREDICTED_MODIFICATIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ProteinDigest.
        /// </summary>
        internal static string E_MATCH_MASS_SETS_ITEM_PROTEIN_DIGEST {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_PROTEIN_DIGEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ProteinModifications.
        /// </summary>
        internal static string E_MATCH_MASS_SETS_ITEM_PROTEIN_MODIFICATIONS {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_PROTEIN_MODIFICATIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ProteinTruncations.
        /// </summary>
        internal static string E_MATCH_MASS_SETS_ITEM_PROTEIN_TRUNCATIONS {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_PROTEIN_TRUNCATIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SampleArtifacts.
        /// </summary>
        internal static string E_MATCH_MASS_SETS_ITEM_SAMPLE_ARTIFACTS {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_SAMPLE_ARTIFACTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TBOC.
        /// </summary>
        internal static string E_MATCH_MASS_SETS_ITEM_TBOC {
            get {
                return ResourceManager.GetString("E_MATCH_MASS_SETS_ITEM_TBOC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error creating dictionary with custom comparer..
        /// </summary>
        internal static string Error_Deserializing_Dictionary {
            get {
                return ResourceManager.GetString("Error_Deserializing_Dictionary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CEF/Database.
        /// </summary>
        internal static string FormulaSource_CompoundExchangeFile {
            get {
                return ResourceManager.GetString("FormulaSource_CompoundExchangeFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Compound Groups.
        /// </summary>
        internal static string FormulaSource_CompoundGroups {
            get {
                return ResourceManager.GetString("FormulaSource_CompoundGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Database.
        /// </summary>
        internal static string FormulaSource_Database {
            get {
                return ResourceManager.GetString("FormulaSource_Database", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Existing Cpd.
        /// </summary>
        internal static string FormulaSource_ExistingCpd {
            get {
                return ResourceManager.GetString("FormulaSource_ExistingCpd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Formulas.
        /// </summary>
        internal static string FormulaSource_Formulas {
            get {
                return ResourceManager.GetString("FormulaSource_Formulas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Specified.
        /// </summary>
        internal static string FormulaSource_None {
            get {
                return ResourceManager.GetString("FormulaSource_None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Worklist.
        /// </summary>
        internal static string FormulaSource_Worklist {
            get {
                return ResourceManager.GetString("FormulaSource_Worklist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In Both.
        /// </summary>
        internal static string Found_InBoth {
            get {
                return ResourceManager.GetString("Found_InBoth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In Reference.
        /// </summary>
        internal static string Found_InReference {
            get {
                return ResourceManager.GetString("Found_InReference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In Sample.
        /// </summary>
        internal static string Found_InSample {
            get {
                return ResourceManager.GetString("Found_InSample", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to High Energy Spectrum.
        /// </summary>
        internal static string FragmentIonSource_HighESpectrum {
            get {
                return ResourceManager.GetString("FragmentIonSource_HighESpectrum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Library.
        /// </summary>
        internal static string FragmentIonSource_Library {
            get {
                return ResourceManager.GetString("FragmentIonSource_Library", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown.
        /// </summary>
        internal static string FragmentIonSource_Unknown {
            get {
                return ResourceManager.GetString("FragmentIonSource_Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bottom.
        /// </summary>
        internal static string GrabHandleClickPosition_Bottom {
            get {
                return ResourceManager.GetString("GrabHandleClickPosition_Bottom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BottomLeft.
        /// </summary>
        internal static string GrabHandleClickPosition_BottomLeft {
            get {
                return ResourceManager.GetString("GrabHandleClickPosition_BottomLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BottomRight.
        /// </summary>
        internal static string GrabHandleClickPosition_BottomRight {
            get {
                return ResourceManager.GetString("GrabHandleClickPosition_BottomRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Left.
        /// </summary>
        internal static string GrabHandleClickPosition_Left {
            get {
                return ResourceManager.GetString("GrabHandleClickPosition_Left", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        internal static string GrabHandleClickPosition_None {
            get {
                return ResourceManager.GetString("GrabHandleClickPosition_None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Right.
        /// </summary>
        internal static string GrabHandleClickPosition_Right {
            get {
                return ResourceManager.GetString("GrabHandleClickPosition_Right", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Top.
        /// </summary>
        internal static string GrabHandleClickPosition_Top {
            get {
                return ResourceManager.GetString("GrabHandleClickPosition_Top", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TopLeft.
        /// </summary>
        internal static string GrabHandleClickPosition_TopLeft {
            get {
                return ResourceManager.GetString("GrabHandleClickPosition_TopLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TopRight.
        /// </summary>
        internal static string GrabHandleClickPosition_TopRight {
            get {
                return ResourceManager.GetString("GrabHandleClickPosition_TopRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Jpeg Image.
        /// </summary>
        internal static string ImageFileType_Jpeg {
            get {
                return ResourceManager.GetString("ImageFileType_Jpeg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mol Image.
        /// </summary>
        internal static string ImageFileType_Mol {
            get {
                return ResourceManager.GetString("ImageFileType_Mol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AllButThese.
        /// </summary>
        internal static string InclusionType_AllButThese {
            get {
                return ResourceManager.GetString("InclusionType_AllButThese", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exclude.
        /// </summary>
        internal static string InclusionType_Exclude {
            get {
                return ResourceManager.GetString("InclusionType_Exclude", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Include.
        /// </summary>
        internal static string InclusionType_Include {
            get {
                return ResourceManager.GetString("InclusionType_Include", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OnlyThese.
        /// </summary>
        internal static string InclusionType_OnlyThese {
            get {
                return ResourceManager.GetString("InclusionType_OnlyThese", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Index was out of range. Must be greater than or equal to zero..
        /// </summary>
        internal static string Index_Must_Be_Greater_Than_EqualTo_Zero {
            get {
                return ResourceManager.GetString("Index_Must_Be_Greater_Than_EqualTo_Zero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The destination array is shorter by more than one element than the source field..
        /// </summary>
        internal static string Insufficient_Space_In_Destination_Array {
            get {
                return ResourceManager.GetString("Insufficient_Space_In_Destination_Array", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Area Reject.
        /// </summary>
        internal static string IntegrationEventType_AreaReject {
            get {
                return ResourceManager.GetString("IntegrationEventType_AreaReject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Area Sum.
        /// </summary>
        internal static string IntegrationEventType_AreaSum {
            get {
                return ResourceManager.GetString("IntegrationEventType_AreaSum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Area Slice.
        /// </summary>
        internal static string IntegrationEventType_AreaSumSlice {
            get {
                return ResourceManager.GetString("IntegrationEventType_AreaSumSlice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auto Peak Width.
        /// </summary>
        internal static string IntegrationEventType_AutoPeakWidth {
            get {
                return ResourceManager.GetString("IntegrationEventType_AutoPeakWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Baseline at Vallet.
        /// </summary>
        internal static string IntegrationEventType_BaselineAtValleys {
            get {
                return ResourceManager.GetString("IntegrationEventType_BaselineAtValleys", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Baseline Backwards.
        /// </summary>
        internal static string IntegrationEventType_BaselineBackwards {
            get {
                return ResourceManager.GetString("IntegrationEventType_BaselineBackwards", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Baseline Hold.
        /// </summary>
        internal static string IntegrationEventType_BaselineHold {
            get {
                return ResourceManager.GetString("IntegrationEventType_BaselineHold", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Baseline Next Vallet.
        /// </summary>
        internal static string IntegrationEventType_BaselineNextValley {
            get {
                return ResourceManager.GetString("IntegrationEventType_BaselineNextValley", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Baseline Now.
        /// </summary>
        internal static string IntegrationEventType_BaselineNow {
            get {
                return ResourceManager.GetString("IntegrationEventType_BaselineNow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BL Pick from Range.
        /// </summary>
        internal static string IntegrationEventType_BLPickFromRange {
            get {
                return ResourceManager.GetString("IntegrationEventType_BLPickFromRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BL Set Low of Range.
        /// </summary>
        internal static string IntegrationEventType_BLSetLowOfRange {
            get {
                return ResourceManager.GetString("IntegrationEventType_BLSetLowOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BL Set of Range.
        /// </summary>
        internal static string IntegrationEventType_BLSetOfRange {
            get {
                return ResourceManager.GetString("IntegrationEventType_BLSetOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detect Shoulders.
        /// </summary>
        internal static string IntegrationEventType_DetectShoulders {
            get {
                return ResourceManager.GetString("IntegrationEventType_DetectShoulders", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fixed Peak Width.
        /// </summary>
        internal static string IntegrationEventType_FixedPeakWidth {
            get {
                return ResourceManager.GetString("IntegrationEventType_FixedPeakWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Height Reject.
        /// </summary>
        internal static string IntegrationEventType_HeightReject {
            get {
                return ResourceManager.GetString("IntegrationEventType_HeightReject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Integration.
        /// </summary>
        internal static string IntegrationEventType_Integration {
            get {
                return ResourceManager.GetString("IntegrationEventType_Integration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum Area.
        /// </summary>
        internal static string IntegrationEventType_MaximumArea {
            get {
                return ResourceManager.GetString("IntegrationEventType_MaximumArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum Height.
        /// </summary>
        internal static string IntegrationEventType_MaximumHeight {
            get {
                return ResourceManager.GetString("IntegrationEventType_MaximumHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Negative Peak.
        /// </summary>
        internal static string IntegrationEventType_NegativePeak {
            get {
                return ResourceManager.GetString("IntegrationEventType_NegativePeak", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Peak Width.
        /// </summary>
        internal static string IntegrationEventType_PeakWidth {
            get {
                return ResourceManager.GetString("IntegrationEventType_PeakWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shoulders Mode.
        /// </summary>
        internal static string IntegrationEventType_ShouldersMode {
            get {
                return ResourceManager.GetString("IntegrationEventType_ShouldersMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slope Sensitivity.
        /// </summary>
        internal static string IntegrationEventType_SlopeSensitivity {
            get {
                return ResourceManager.GetString("IntegrationEventType_SlopeSensitivity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Solvent Peak Ghost Perimeter.
        /// </summary>
        internal static string IntegrationEventType_SolventPeak {
            get {
                return ResourceManager.GetString("IntegrationEventType_SolventPeak", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Split Peak.
        /// </summary>
        internal static string IntegrationEventType_SplitPeak {
            get {
                return ResourceManager.GetString("IntegrationEventType_SplitPeak", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tail Tangent Skim.
        /// </summary>
        internal static string IntegrationEventType_TailTangentSkim {
            get {
                return ResourceManager.GetString("IntegrationEventType_TailTangentSkim", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tangent Skim Mode.
        /// </summary>
        internal static string IntegrationEventType_TangentSkimMode {
            get {
                return ResourceManager.GetString("IntegrationEventType_TangentSkimMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Threshold.
        /// </summary>
        internal static string IntegrationEventType_Threshold {
            get {
                return ResourceManager.GetString("IntegrationEventType_Threshold", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unassigned Peaks.
        /// </summary>
        internal static string IntegrationEventType_UnassignedPeaks {
            get {
                return ResourceManager.GetString("IntegrationEventType_UnassignedPeaks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Agile Integrator.
        /// </summary>
        internal static string IntegratorAlgorithm_Agile {
            get {
                return ResourceManager.GetString("IntegratorAlgorithm_Agile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Agile 2.
        /// </summary>
        internal static string IntegratorAlgorithm_Agile2 {
            get {
                return ResourceManager.GetString("IntegratorAlgorithm_Agile2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ChemStation Integrator.
        /// </summary>
        internal static string IntegratorAlgorithm_ChemStation {
            get {
                return ResourceManager.GetString("IntegratorAlgorithm_ChemStation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Claire Integrator.
        /// </summary>
        internal static string IntegratorAlgorithm_Claire {
            get {
                return ResourceManager.GetString("IntegratorAlgorithm_Claire", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flat GC/MS.
        /// </summary>
        internal static string IntegratorAlgorithm_FlatGcMs {
            get {
                return ResourceManager.GetString("IntegratorAlgorithm_FlatGcMs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flat LC/MS/MS.
        /// </summary>
        internal static string IntegratorAlgorithm_FlatLcMsMs {
            get {
                return ResourceManager.GetString("IntegratorAlgorithm_FlatLcMsMs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GC/MS.
        /// </summary>
        internal static string IntegratorAlgorithm_GcMs {
            get {
                return ResourceManager.GetString("IntegratorAlgorithm_GcMs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Genie Integrator.
        /// </summary>
        internal static string IntegratorAlgorithm_Genie {
            get {
                return ResourceManager.GetString("IntegratorAlgorithm_Genie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LC/MS/MS.
        /// </summary>
        internal static string IntegratorAlgorithm_LcMsMs {
            get {
                return ResourceManager.GetString("IntegratorAlgorithm_LcMsMs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Original MS/MS.
        /// </summary>
        internal static string IntegratorAlgorithm_OriginalMsMs {
            get {
                return ResourceManager.GetString("IntegratorAlgorithm_OriginalMsMs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Playground MS/MS.
        /// </summary>
        internal static string IntegratorAlgorithm_PlaygroundMsMs {
            get {
                return ResourceManager.GetString("IntegratorAlgorithm_PlaygroundMsMs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RTE Integrator.
        /// </summary>
        internal static string IntegratorAlgorithm_Rte {
            get {
                return ResourceManager.GetString("IntegratorAlgorithm_Rte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unspecified.
        /// </summary>
        internal static string IntegratorAlgorithm_Unspecified {
            get {
                return ResourceManager.GetString("IntegratorAlgorithm_Unspecified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The directory section for a DaMethod should contain an absolute path..
        /// </summary>
        internal static string Invalid_Method_Path_For_DAMethod_Dir {
            get {
                return ResourceManager.GetString("Invalid_Method_Path_For_DAMethod_Dir", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operation Failed. Invalid Method Format. It should have file name followed by a colon and the DaMethod Directory Path(Only absolute paths are supported).
        /// </summary>
        internal static string Invalid_Method_Path_Format {
            get {
                return ResourceManager.GetString("Invalid_Method_Path_Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid XY data..
        /// </summary>
        internal static string Invalid_XY_Data {
            get {
                return ResourceManager.GetString("Invalid_XY_Data", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to APCi.
        /// </summary>
        internal static string IonizationMode_Apci {
            get {
                return ResourceManager.GetString("IonizationMode_Apci", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to APPi.
        /// </summary>
        internal static string IonizationMode_Appi {
            get {
                return ResourceManager.GetString("IonizationMode_Appi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CI.
        /// </summary>
        internal static string IonizationMode_CI {
            get {
                return ResourceManager.GetString("IonizationMode_CI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EI.
        /// </summary>
        internal static string IonizationMode_EI {
            get {
                return ResourceManager.GetString("IonizationMode_EI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ESI.
        /// </summary>
        internal static string IonizationMode_Esi {
            get {
                return ResourceManager.GetString("IonizationMode_Esi", resourceCulture);
            }
        }
    }
}
