/*
 * Exposes data-access and memory settings from the AppLogic group's DataAccess section of the
 * local configuration. Every value is read once, by the static field initializers when the type is
 * first initialized. The public properties only return those stored values, so configuration edits
 * made afterwards are not seen by this process. The memory ceiling combines a configured limit
 * with the machine's physical memory, obtained through the Visual Basic ComputerInfo class, minus
 * a fixed reserve for the operating system.
 */
using System;
using Microsoft.VisualBasic.Devices;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Configuration of user settings
    /// </summary>
	public class DataAccessConfig
	{
        #region Configuration constants

        // config setting group name
        private const string GroupName = "AppLogic";
        // config setting section name
        private const string SectionName = "DataAccess";

        // config setting names
        private sealed class SettingName
        {
            /// <summary>
            /// Each constant is the key looked up in the DataAccess section; renaming one changes
            /// which stored setting is read.
            /// </summary>
            internal const string UseOldDataAccess = "UseOldDataAccess";
            internal const string UseFeatureDataAccess = "UseFeatureDataAccess";
            internal const string EnableFeatureCache = "EnableFeatureCache";
            internal const string UseIndexedDataAccess = "UseIndexedDataAccess";
            internal const string UseMRMDataAccess = "UseMRMDataAccess";
            internal const string UseCompoundNamesInMRMDataAccess = "UseCompoundNamesInMRMDataAccess";
            internal const string UseCompoundNamesForSpectrumExtraction = "UseCompoundNamesForSpectrumExtraction";
            internal const string FillGapsWithZeros = "FillGapsWithZeros";
            internal const string UseHighResolutionKeys = "UseHighResolutionKeys";
            internal const string EnableOptimizedBatchAnalysis = "EnableOptimizedBatchAnalysis";
            internal const string EnableMultiThreadedAnalysis = "EnableMultiThreadedAnalysis";
            internal const string UseProfileData = "UseProfileData";
            internal const string DataAccessMultiplier = "DataAccessMultiplier";
            internal const string MaxQuantMemoryBytes = "MaxQuantMemoryBytes";
        }

        #endregion

        #region Default constants

        // default value of UseOldDataAccess
        private const bool DEFAULT_USE_OLD_DATA_ACCESS = true;
        // default value of UseFeatureDataAccess
        private const bool DEFAULT_USE_FEATURE_DATA_ACCESS = false;
        // default value of EnableFeatureCache
        private const bool DEFAULT_ENABLE_FEATURE_CACHE = true;
        // default value of UseIndexedDataAccess
        private const bool DEFAULT_USE_INDEXED_DATA_ACCESS = true;
        // default value of UseMRMDataAccess
        private const bool DEFAULT_USE_MRM_DATA_ACCESS = true;
        // default value of UseCompoundNamesInMRMDataAccess
        private const bool DEFAULT_USE_COMPOUND_NAMES_IN_MRM_DATA_ACCESS = true;
        // default value of UseCompoundNamesForSpectrumExtraction
        private const bool DEFAULT_USE_COMPOUND_NAMES_FOR_SPECTRUM_EXTRACTION = false;
        // default value of FillGapsWithZeros
        private const bool DEFAULT_FILL_GAPS_WITH_ZEROS = true;
        // default value of UseHighResolutionKeys
        private const bool DEFAULT_USE_HIGH_RESOLUTION_KEYS = true;
        // default value of EnableOptimizedBatchAnalysis
        private const bool DEFAULT_ENABLE_OPTIMIZED_BATCH_ANALYSIS = false;
        // default value of EnableMultiThreadedAnalysis
        private const bool DEFAULT_ENABLE_MULTI_THREADED_BATCH_ANALYSIS = false;
        // default setting for using profile data
        private const bool DEFAULT_USE_PROFILE_DATA = false;
        // default mutltiplier to use for data access setting
        private const double DEFAULT_DATA_ACCESS_MULTIPLIER = 1000000.0d;
        // default max limit on physical memory that is available to the quant app
        private const long DEFAULT_MAX_QUANT_MEMORY_BYTES = 8L * 1024L * 1024L * 1024L;

        // amount of RAM required for system
        private const long RAM_REQUIRED_FOR_OS = 4L * 1024L * 1024L * 1024L;

        #endregion

        /// <summary>
        /// These getters return cached fields, so reading them never touches the configuration
        /// again.
        /// </summary>
        public static bool UseIndexedDataAccess { get { return s_UseIndexedDataAccess; } }
        public static bool UseMRMDataAccess { get { return s_MRMDataAccess; } }
        public static bool UseCompoundNamesInMRMDataAccess { get { return s_UseCompoundNamesInMRMDataAccess; } }
        public static bool UseCompoundNamesForSpectrumExtraction { get { return s_UseCompoundNamesForSpectrumExtraction; } }
        public static bool FillGapsWithZeros { get { return s_FillGapsWithZeros; } }
        public static bool UseHighResolutionKeys { get { return s_UseHighResolutionKeys; } }

        public static bool UseFeatureDataAccess { get { return s_UseFeatureDataAccess; } }
        public static bool EnableFeatureCache { get { return s_EnableFeatureCache; } }
        public static bool UseOldDataAccess { get { return s_UseOldDataAccess; } }
        public static bool UseProfileData { get { return s_UseProfileData; } }
        public static double DataAccessMultiplier { get { return s_DataAccessMultiplier; } }
        public static long MaxQuantMemoryBytes { get { return s_MaxQuantMemoryBytes; } }

        public static bool EnableOptimizedBatchAnalysis { get { return s_OptimizedBatchAnalysis; } }
        public static bool EnableMultiThreadedAnalysis { get { return s_MultiThreadedAnalysis; } }

        /// <summary>
        /// Static initializers run once, in textual order, before the type is first used. Each call
        /// here binds to the bool overload of GetLocalValue because its default is a bool constant,
        /// and gets that constant back when no local configuration is available.
        /// </summary>
        private static bool s_UseIndexedDataAccess = AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.UseIndexedDataAccess, DEFAULT_USE_INDEXED_DATA_ACCESS);
        private static bool s_MRMDataAccess = AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.UseMRMDataAccess, DEFAULT_USE_MRM_DATA_ACCESS);
        private static bool s_UseCompoundNamesInMRMDataAccess = AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.UseCompoundNamesInMRMDataAccess, DEFAULT_USE_COMPOUND_NAMES_IN_MRM_DATA_ACCESS);
        private static bool s_UseCompoundNamesForSpectrumExtraction = AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.UseCompoundNamesForSpectrumExtraction, DEFAULT_USE_COMPOUND_NAMES_FOR_SPECTRUM_EXTRACTION);
        private static bool s_FillGapsWithZeros = AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.FillGapsWithZeros, DEFAULT_FILL_GAPS_WITH_ZEROS);
        private static bool s_UseHighResolutionKeys = AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.UseHighResolutionKeys, DEFAULT_USE_HIGH_RESOLUTION_KEYS);
        private static bool s_UseFeatureDataAccess = AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.UseFeatureDataAccess, DEFAULT_USE_FEATURE_DATA_ACCESS);
        private static bool s_EnableFeatureCache = AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.EnableFeatureCache, DEFAULT_ENABLE_FEATURE_CACHE);
        private static bool s_UseOldDataAccess = AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.UseOldDataAccess, DEFAULT_USE_OLD_DATA_ACCESS);
        private static bool s_UseProfileData = AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.UseProfileData, DEFAULT_USE_PROFILE_DATA);
        /// <summary>
        /// The double default selects the double overload, so the stored value is read as a double.
        /// </summary>
        private static double s_DataAccessMultiplier = AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.DataAccessMultiplier, DEFAULT_DATA_ACCESS_MULTIPLIER);
        /// <summary>
        /// Takes the smaller of usable physical memory and the configured limit, which defaults to
        /// 8 GiB and is written with long operands so the product does not overflow int. On a 16
        /// GiB machine usable memory is 12 GiB, giving 8 GiB; on an 8 GiB machine it is 4 GiB,
        /// giving 4 GiB.
        /// </summary>
        private static long s_MaxQuantMemoryBytes = Math.Min(TotalAvailableApplicationRAM, AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.MaxQuantMemoryBytes, DEFAULT_MAX_QUANT_MEMORY_BYTES));
        private static bool s_OptimizedBatchAnalysis = AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.EnableOptimizedBatchAnalysis, DEFAULT_ENABLE_OPTIMIZED_BATCH_ANALYSIS);
        private static bool s_MultiThreadedAnalysis = AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.EnableMultiThreadedAnalysis, DEFAULT_ENABLE_MULTI_THREADED_BATCH_ANALYSIS);
        /// <summary>
        /// Lazily filled cache for TotalAvailableApplicationRAM, where 0 means not yet computed. It
        /// has no initializer, so the value computed during the earlier s_MaxQuantMemoryBytes
        /// initializer is not reset to zero afterwards.
        /// </summary>
        private static long s_totalAvailableRAM;

        /// <summary>
        /// Usable memory is total physical memory minus the 4 GiB reserved for the operating
        /// system.
        /// </summary>
        public static long TotalAvailableApplicationRAM
        {
            get 
            {
                // Zero triggers the computation, so on a machine with exactly 4 GiB, whose result
                // is zero, it is recomputed on every access.
                if (s_totalAvailableRAM == 0)
                {
                    ComputerInfo info = new ComputerInfo();
                    // TotalPhysicalMemory is an unsigned byte count; it is converted to long
                    // before the reserve is subtracted, so with less than 4 GiB installed the
                    // result goes below zero rather than wrapping.
                    s_totalAvailableRAM = Convert.ToInt64(info.TotalPhysicalMemory) - RAM_REQUIRED_FOR_OS;
                }
                return s_totalAvailableRAM;
            }
        }

	}
}
