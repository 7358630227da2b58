/*
 * Serves method-setup settings as static read-only properties: scan modes, internal-standard
 * concentration, three families of m/z extraction windows, integrator names for LC and GC, minimum
 * data counts, noise settings, a retention-time weight factor and a library path. Each getter
 * queries AppLogicConfiguration on every read. It passes group "AppLogic", section "MethodSetup",
 * a key from SettingName, and a DEFAULT_ constant whose type (string, double, bool or short)
 * matches the property's return type. No value is stored in the class.
 */
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class MethodSetupConfig
    {
        /// <summary>
        /// Every config class here uses this same group and separates its settings by SectionName.
        /// The same key text can therefore exist in different sections with different values.
        /// </summary>
        private const string GroupName = "AppLogic";
        private const string SectionName = "MethodSetup";
        /// <summary>
        /// ScanMode and NonTandemScanMode are read from separate keys with different defaults, so
        /// one can be changed without the other.
        /// </summary>
        private const string DEFAULT_SCAN_MODE = "Ms2Scan";
        private const string DEFAULT_NON_TANDEM_SCAN_MODE = "Ms1Scan";
        private const double DEFAULT_ISTD_CONCENTRATION = 20.0;
        private const bool DEFAULT_ENFORCE_IDENTICAL_ISTD_LEVEL_CONCENTRATION = true;

        /// <summary>
        /// Left and right widths are separate settings, so a window can be asymmetric, as this
        /// default is (0.30 versus 0.70). The units string for the same family is a third,
        /// independent key.
        /// </summary>
        private const double DEFAULT_MZ_EXTRACTION_WINDOW_LEFT = 0.30;
        private const double DEFAULT_MZ_EXTRACTION_WINDOW_RIGHT = 0.70;
        private const string DEFAULT_MZ_EXTRACTION_WINDOW_UNITS = "Thomson";

        /// <summary>
        /// The MRM family defaults to a narrow symmetric window with the same units text as the
        /// general family. Each of its values still has its own key.
        /// </summary>
        private const double DEFAULT_MRM_MZ_EXTRACTION_WINDOW_LEFT = 0.05;
        private const double DEFAULT_MRM_MZ_EXTRACTION_WINDOW_RIGHT = 0.05;
        private const string DEFAULT_MRM_MZ_EXTRACTION_WINDOW_UNITS = "Thomson";

        /// <summary>
        /// The TOF family pairs its widths with a different default units string, "PPM". A width
        /// value only makes sense together with its own family's units setting.
        /// </summary>
        private const double DEFAULT_TOF_MZ_EXTRACTION_WINDOW_LEFT = 20.0;
        private const double DEFAULT_TOF_MZ_EXTRACTION_WINDOW_RIGHT = 20.0;
        private const string DEFAULT_TOF_MZ_EXTRACTION_WINDOW_UNITS = "PPM";

        /// <summary>
        /// The four integrator defaults share one value but are separate keys, so LC, GC and the
        /// two deconvolution variants can each be overridden alone.
        /// </summary>
        private const string DEFAULT_INTEGRATOR_FOR_LC = "Agile";
        private const string DEFAULT_INTEGRATOR_FOR_GC = "Agile";
        private const string DEFAULT_INTEGRATOR_FOR_LC_DECONVOLUTION = "Agile";
        private const string DEFAULT_INTEGRATOR_FOR_GC_DECONVOLUTION = "Agile";
        
        /// <summary>
        /// These are declared short so GetLocalValue is called with a short default. That matches
        /// the short return type of the two MinDataCount properties.
        /// </summary>
        private const short DEFAULT_MIN_DATA_COUNT_FOR_MSMS_INTEGRATOR = 70;
        private const short DEFAULT_MIN_DATA_COUNT_FOR_MS_INTEGRATOR = 130;
        private const bool DEFAULT_TIME_REFERENCE_FLAG = false;

        /// <summary>
        /// The noise method name and its standard-deviation multiplier are independent keys.
        /// Changing one does not adjust the other.
        /// </summary>
        private const string DEFAULT_NOISE_ALGORITHM_TYPE = "RMS";
        private const double DEFAULT_NOISE_STDDEV_MULTIPLIER = 5.0;
        
        private const double DEFAULT_RT_AVERAGE_WEIGHT_FACTOR = 0.25;

        /// <summary>
        /// The constant is null, but its declared type string still selects the string form of
        /// GetLocalValue.
        /// </summary>
        private const string DEFAULT_LIBRARY_PATH = null;
            
        public static string ScanMode
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.ScanMode, DEFAULT_SCAN_MODE); }
        }

        public static string NonTandemScanMode
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.NonTandemScanMode, DEFAULT_NON_TANDEM_SCAN_MODE); }
        }

        public static double ISTDConcentration
        {
            // Returned as a double with 20.0 passed in. No range check is applied here, unlike
            // QuantitationConfig.MaxNumberOfQualifiersPerCompound, which clamps.
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.ISTDConcentration, DEFAULT_ISTD_CONCENTRATION); }
        }

        public static bool EnforceIdenticalISTDLevelConcentration
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.EnforceIdenticalISTDLevelConcentration, DEFAULT_ENFORCE_IDENTICAL_ISTD_LEVEL_CONCENTRATION); }
        }

        /// <summary>
        /// Nothing here checks that the left and right widths are non-negative or that a units
        /// string is a known name. Values pass through exactly as GetLocalValue returns them.
        /// </summary>
        public static double MzExtractionWindowLeft
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.MzExtractionWindowLeft, DEFAULT_MZ_EXTRACTION_WINDOW_LEFT); }
        }

        public static double MzExtractionWindowRight
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.MzExtractionWindowRight,
                       DEFAULT_MZ_EXTRACTION_WINDOW_RIGHT); }
        }

        public static string MzExtractionWindowUnits
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.MzExtractionWindowUnits,
                       DEFAULT_MZ_EXTRACTION_WINDOW_UNITS); }
        }

        public static double MrmMzExtractionWindowLeft
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.MrmMzExtractionWindowLeft, DEFAULT_MRM_MZ_EXTRACTION_WINDOW_LEFT); }
        }

        public static double MrmMzExtractionWindowRight
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.MrmMzExtractionWindowRight, 
                    DEFAULT_MRM_MZ_EXTRACTION_WINDOW_RIGHT);
            }
        }

        public static string MrmMzExtractionWindowUnits
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.MrmMzExtractionWindowUnits, 
                       DEFAULT_MRM_MZ_EXTRACTION_WINDOW_UNITS);
            }
        }

        public static double TofMzExtractionWindowLeft
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.TofMzExtractionWindowLeft,
                       DEFAULT_TOF_MZ_EXTRACTION_WINDOW_LEFT);
            }
        }

        public static double TofMzExtractionWindowRight
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.TofMzExtractionWindowRight,
                    DEFAULT_TOF_MZ_EXTRACTION_WINDOW_RIGHT);
            }
        }

        public static string TofMzExtractionWindowUnits
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.TofMzExtractionWindowUnits,
                       DEFAULT_TOF_MZ_EXTRACTION_WINDOW_UNITS);
            }
        }

        /// <summary>
        /// The MS/MS and MS minimum counts use separate keys with different defaults (70 and 130).
        /// </summary>
        public static short MinDataCountForMsMsIntegrator
        {
            get 
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.MinDataCountForMsMsIntegrator, 
                                DEFAULT_MIN_DATA_COUNT_FOR_MSMS_INTEGRATOR);
            }
        }

        /// <summary>
        /// The integrator name is returned as text; nothing here checks it against known
        /// integrators.
        /// </summary>
        public static string DefaultIntegratorForLC
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.DefaultIntegratorForLC, DEFAULT_INTEGRATOR_FOR_LC); }
        }

        public static string DefaultIntegratorForGC
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.DefaultIntegratorForGC, DEFAULT_INTEGRATOR_FOR_GC); }
        }

        public static string DefaultIntegratorForLCDeconvolution
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.DefaultIntegratorForLCDeconvolution, DEFAULT_INTEGRATOR_FOR_LC_DECONVOLUTION); }
        }

        public static string DefaultIntegratorForGCDeconvolution
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.DefaultIntegratorForGCDeconvolution, DEFAULT_INTEGRATOR_FOR_GC_DECONVOLUTION); }
        }

        public static short MinDataCountForMsIntegrator
        {
            get 
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.MinDataCountForMsIntegrator,
                                DEFAULT_MIN_DATA_COUNT_FOR_MS_INTEGRATOR);
            }
        }

        public static bool TimeReferenceFlag
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.TimeReferenceFlag, DEFAULT_TIME_REFERENCE_FLAG);
            }
        }

        /// <summary>
        /// Returned as text. Case and spelling are not normalised, unlike
        /// QuantitationConfig.QuantitateByHeight, which lower-cases its value.
        /// </summary>
        public static string NoiseAlgorithmType 
        {
            get 
            { 
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.NoiseAlgorithmType, DEFAULT_NOISE_ALGORITHM_TYPE); 
            }
        }

        public static double NoiseStandardDeviationMultiplier
        {
            get 
            { 
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.NoiseStandardDeviationMultiplier, DEFAULT_NOISE_STDDEV_MULTIPLIER); 
            }
        }

        /// <summary>
        /// A plain double with 0.25 passed in. No bounds, such as 0 to 1, are enforced here.
        /// </summary>
        public static double RTAverageWeightFactor
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.RTAverageWeightFactor, DEFAULT_RT_AVERAGE_WEIGHT_FACTOR); }
        }

        public static string LibraryPath
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.LibraryPath, DEFAULT_LIBRARY_PATH); }
        }

        #region Define Setting Names

        /// <summary>
        /// Each key string equals its constant's name, and the declaration order has no effect.
        /// Changing a string changes which stored key the matching getter reads, so values saved
        /// under the old key stop being found.
        /// </summary>
        private class SettingName
        {
            internal const string ScanMode = "ScanMode";
            internal const string NonTandemScanMode = "NonTandemScanMode";
            internal const string ISTDConcentration = "ISTDConcentration";
            internal const string EnforceIdenticalISTDLevelConcentration = "EnforceIdenticalISTDLevelConcentration";
            internal const string MzExtractionWindowLeft = "MzExtractionWindowLeft";
            internal const string MzExtractionWindowRight = "MzExtractionWindowRight";
            internal const string MrmMzExtractionWindowUnits = "MrmMzExtractionWindowUnits";
            internal const string MrmMzExtractionWindowLeft = "MrmMzExtractionWindowLeft";
            internal const string MrmMzExtractionWindowRight = "MrmMzExtractionWindowRight";
            internal const string MzExtractionWindowUnits = "MzExtractionWindowUnits";
            internal const string TofMzExtractionWindowLeft = "TofMzExtractionWindowLeft";
            internal const string TofMzExtractionWindowRight = "TofMzExtractionWindowRight";
            internal const string TofMzExtractionWindowUnits = "TofMzExtractionWindowUnits";

            internal const string DefaultIntegratorForLC = "DefaultIntegratorForLC";
            internal const string DefaultIntegratorForGC = "DefaultIntegratorForGC";
            internal const string DefaultIntegratorForLCDeconvolution = "DefaultIntegratorForLCDeconvolution";
            internal const string DefaultIntegratorForGCDeconvolution = "DefaultIntegratorForGCDeconvolution";

            internal const string MinDataCountForMsMsIntegrator = "MinDataCountForMsMsIntegrator";
            internal const string MinDataCountForMsIntegrator = "MinDataCountForMsIntegrator";
            internal const string TimeReferenceFlag = "TimeReferenceFlag";
            internal const string NoiseAlgorithmType = "NoiseAlgorithmType";
            internal const string NoiseStandardDeviationMultiplier = "NoiseStandardDeviationMultiplier";
            internal const string RTAverageWeightFactor = "RTAverageWeightFactor";
            internal const string LibraryPath = "LibraryPath";
        }

        #endregion
    }
}
