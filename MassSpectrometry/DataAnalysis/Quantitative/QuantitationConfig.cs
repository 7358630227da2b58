/*
 * Serves quantitation settings as static properties read from AppLogicConfiguration under group
 * "AppLogic" and section "Quantitation", and loads integrator parameters once. The static
 * constructor runs before the class is first used. It takes the file name from
 * IntegratorParameterFile, resolves it against the executing assembly's directory, and stores the
 * string read from that file; IntegratorParameters returns that string unchanged. Most other
 * getters pass their DEFAULT_ constant and return the result. MaxNumberOfQualifiersPerCompound
 * clamps its value, and QuantitateByHeight turns a text choice into a flag.
 */
using System;
using System.IO;
using System.Reflection;
using System.Globalization;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class QuantitationConfig
    {
        private const string GroupName = "AppLogic";
        private const string SectionName = "Quantitation";
        private const string DEFAULT_INTEGRATOR_CHOICE = "Agile";
        private const string DEFAULT_INTEGRATOR_PARAMETER_FILE = "rtedefault.xml";
        private const string DEFAULT_PEAK_FILTER_THRESHOLD = "PeakAreaPctThreshold";
        private const double DEFAULT_PEAK_FILTER_THRESHOLD_VALUE = 5;
        private const double DEFAULT_PEAK_FILTER_SNR_THRESHOLD_VALUE = 3;
        /// <summary>
        /// This is also the upper clamp for MaxNumberOfQualifiersPerCompound. Changing it moves
        /// both the default peak count and the qualifier ceiling.
        /// </summary>
        private const int DEFAULT_PEAK_FILTER_MAX_PEAK_COUNT = 100;
        private const double DEFAULT_RETENTION_TIME_WINDOW = 2.0;
        private const string DEFAULT_PEAK_AREA_OR_HEIGHT = "Area";
        private const string DEFAULT_UNIT_OF_CONCENTRATION = "ng/ml";
        private const double DEFAULT_MULTIPLIER = 1.0;
        private const string DEFAULT_PEAK_SELECTION_CRITERION = "CloseRT";
        private const short DEFAULT_MAX_NUMBER_OF_QUALIFIERS = (short)50;

        /// <summary>
        /// Set once in the static constructor. A later change to the IntegratorParameterFile
        /// setting is never seen by IntegratorParameters for the life of the app domain.
        /// </summary>
        private static readonly string integratorParameters;

        public static short MaxNumberOfQualifiersPerCompound
        {
            get
            {
                short number = AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.MaxNumberOfQualifiersPerCompound, DEFAULT_MAX_NUMBER_OF_QUALIFIERS);
                // Clamping example: a stored 150 returns 100, and a stored -3 returns the default
                // 50. Values from 0 to 100 pass through unchanged.
                if (number < 0)
                {
                    return DEFAULT_MAX_NUMBER_OF_QUALIFIERS;
                }

                if (number > DEFAULT_PEAK_FILTER_MAX_PEAK_COUNT)
                {
                    return DEFAULT_PEAK_FILTER_MAX_PEAK_COUNT;
                }
                return number;
            }
        }

        /// <summary>
        /// The file name comes from the IntegratorParameterFile property, with "rtedefault.xml"
        /// passed as its default. Path.Combine returns the second argument unchanged if it is an
        /// absolute path, so a rooted setting bypasses the assembly directory. An exception thrown
        /// here surfaces as TypeInitializationException on first access to the class.
        /// </summary>
        static QuantitationConfig()
        {
            string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string file = Path.Combine(dir, IntegratorParameterFile);
            integratorParameters = AppLogicConfiguration.GetUserStringFromFile(file, null);
        }

        public static string IntegratorChoice
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.IntegratorChoice, DEFAULT_INTEGRATOR_CHOICE); }
        }

        public static string IntegratorParameterFile
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.IntegratorParameterFile, DEFAULT_INTEGRATOR_PARAMETER_FILE); }
        }

        public static string PeakFilterThreshold
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.PeakFilterThreshold, DEFAULT_PEAK_FILTER_THRESHOLD); }
        }

        public static double PeakFilterThresholdValue
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.PeakFilterThresholdValue, DEFAULT_PEAK_FILTER_THRESHOLD_VALUE); }
        }

        public static double PeakFilterSnrThresholdValue
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.PeakFilterSnrThresholdValue, DEFAULT_PEAK_FILTER_SNR_THRESHOLD_VALUE); }
        }

        public static int PeakFilterMaxPeakCount
        {
            // The default is cast to short so the short form of GetLocalValue is used. The short
            // result is then widened to the int return type.
            get 
            { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.PeakFilterMaxPeakCount, (short)DEFAULT_PEAK_FILTER_MAX_PEAK_COUNT);}
        }

        public static string IntegratorParameters
        {
            get { return integratorParameters; }
        }

        public static double RetentionTimeWindow
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.RetentionTimeWindow, DEFAULT_RETENTION_TIME_WINDOW); }
        }

        public static bool QuantitateByHeight
        {
            get 
            {
                string val = AppLogicConfiguration.GetLocalValue(
                    GroupName, SectionName, SettingName.PeakAreaOrHeight, DEFAULT_PEAK_AREA_OR_HEIGHT);

                // This is a case-insensitive check using the invariant culture. "Height" or
                // "HEIGHT" gives true; "Area" or any other text gives false.
                return (val.ToLower(CultureInfo.InvariantCulture) == "height");
            }
        }

        public static string UnitOfConcentration
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.UnitOfConcentration, DEFAULT_UNIT_OF_CONCENTRATION); }
        }

        public static double Multiplier
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.Multiplier, DEFAULT_MULTIPLIER); }
        }

        public static string PeakSelectionCriterion
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.PeakSelectionCriterion, DEFAULT_PEAK_SELECTION_CRITERION); }
        }

        #region Define Setting Names

        /// <summary>
        /// These are the key strings for the "Quantitation" section. RetentionTimeWindow shares its
        /// text with a key in OutlierConfig but is read from a different section.
        /// </summary>
        private class SettingName
        {
            internal const string IntegratorChoice = "IntegratorChoice";
            internal const string IntegratorParameterFile = "IntegratorParameterFile";
            internal const string PeakFilterThreshold = "PeakFilterThreshold";
            internal const string PeakFilterThresholdValue = "PeakFilterThresholdValue";
            internal const string PeakFilterSnrThresholdValue = "PeakFilterSnrThresholdValue";
            internal const string PeakFilterMaxPeakCount = "PeakFilterMaxPeakCount";
            internal const string RetentionTimeWindow = "RetentionTimeWindow";
            internal const string PeakAreaOrHeight = "PeakAreaOrHeight";
            internal const string UnitOfConcentration = "UnitOfConcentration";
            internal const string Multiplier = "Multiplier";
            internal const string PeakSelectionCriterion = "PeakSelectionCriterion";
            internal const string MaxNumberOfQualifiersPerCompound = "MaxNumberOfQualifiersPerCompound";
        }

        #endregion
    }
}
