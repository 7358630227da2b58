/*
 * Serves the error-reporting settings as static read-only properties. Each getter queries
 * AppLogicConfiguration on every access. It passes group "AppLogic", section "ErrorReporting", a
 * key from SettingName and the DEFAULT_ constant of the matching type. Nothing is cached in this
 * class, so a changed setting is seen on the next read.
 */
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class ErrorReportConfig
    {
        private const string GroupName = "AppLogic";
        private const string SectionName = "ErrorReporting";
        private const bool DEFAULT_ERROR_REPORTING_ENABLED = true;
        private const bool DEFAULT_DUMP_LOG_ON_NORMAL_EXIT = false;
        private const string DEFAULT_EMAIL_ADDRESS = "error_report@support.example";
            
        public static bool ErrorReportingEnabled
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.ErrorReportingEnabled, DEFAULT_ERROR_REPORTING_ENABLED); }
        }

        public static bool DumpLogOnNormalExit
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.DumpLogOnNormalExit, DEFAULT_DUMP_LOG_ON_NORMAL_EXIT); }
        }

        public static string EmailAddress
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.EmailAddress, DEFAULT_EMAIL_ADDRESS); }
        }

        #region Define Setting Names

        /// <summary>
        /// These are the key strings looked up in the section. Changing one makes its getter read a
        /// different stored key.
        /// </summary>
        private class SettingName
        {
            internal const string ErrorReportingEnabled = "ErrorReportingEnabled";
            internal const string DumpLogOnNormalExit = "DumpLogOnNormalExit";
            internal const string EmailAddress = "EmailAddress";
        }

        #endregion
    }
}
