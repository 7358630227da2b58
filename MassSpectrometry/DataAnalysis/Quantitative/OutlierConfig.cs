/*
 * Serves the outlier-check settings as static read-only properties: accuracy deviation, qualifier
 * ratio uncertainty and its mode, and retention-time windows. Each getter queries
 * AppLogicConfiguration on every read. It passes group "AppLogic", section "OutlierSetup", a
 * SettingName key and the matching DEFAULT_ constant. Nothing is validated or cached in this
 * class.
 */
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class OutlierConfig
    {
        private const string GroupName = "AppLogic";
        private const string SectionName = "OutlierSetup";
        private const double DEFAULT_ACCURACY_MAX_PERCENT_DEVIATION = 20.0;
        /// <summary>
        /// QualifierRatioUncertainty and UncertaintyMode are separate keys. The number is returned
        /// as is and the mode string is not checked, so each can be changed alone.
        /// </summary>
        private const double DEFAULT_QUALIFIER_RATIO_UNCERTAINTY = 20.0;
        private const string DEFAULT_UNCERTAINTY_MODE = "Relative";
        /// <summary>
        /// The same key text exists in the "Quantitation" section with a default of 2.0. The two
        /// are separate settings because their section names differ.
        /// </summary>
        private const double DEFAULT_RETENTION_TIME_WINDOW = 10.0;
        /// <summary>
        /// The window value and its units string are independent keys. RelativeRetentionTimeWindow
        /// is a third key with its own default.
        /// </summary>
        private const string DEFAULT_RETENTION_TIME_WINDOW_UNITS = "Percent";
        private const double DEFAULT_RELATIVE_RETENTION_TIME_WINDOW = 10.0;
            
        public static double AccuracyMaxPercentDeviation
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.AccuracyMaxPercentDeviation, DEFAULT_ACCURACY_MAX_PERCENT_DEVIATION); }
        }

        public static double QualifierRatioUncertainty
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.QualifierRatioUncertainty, DEFAULT_QUALIFIER_RATIO_UNCERTAINTY); }
        }

        public static string UncertaintyMode
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.UncertaintyMode, DEFAULT_UNCERTAINTY_MODE); }
        }

        public static double RetentionTimeWindow
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.RetentionTimeWindow, DEFAULT_RETENTION_TIME_WINDOW); }
        }

        public static string RetentionTimeWindowUnits
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.RetentionTimeWindowUnits, DEFAULT_RETENTION_TIME_WINDOW_UNITS); }
        }

        public static double RelativeRetentionTimeWindow
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.RelativeRetentionTimeWindow, DEFAULT_RELATIVE_RETENTION_TIME_WINDOW); }
        }

        #region Define Setting Names

        /// <summary>
        /// These are the key strings used in the "OutlierSetup" section. Changing one makes its
        /// getter read a different key.
        /// </summary>
        private class SettingName
        {
            internal const string AccuracyMaxPercentDeviation = "AccuracyMaxPercentDeviation";
            internal const string QualifierRatioUncertainty = "QualifierRatioUncertainty";
            internal const string UncertaintyMode = "UncertaintyMode";
            internal const string RetentionTimeWindow = "RetentionTimeWindow";
            internal const string RetentionTimeWindowUnits = "RetentionTimeWindowUnits";
            internal const string RelativeRetentionTimeWindow = "RelativeRetentionTimeWindow";
        }

        #endregion
    }
}
