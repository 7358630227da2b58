/*
 * Serves serial-dilution settings as static read-only properties: level count, dilution pattern,
 * top concentration, level naming and a list of predefined patterns. Each getter queries
 * AppLogicConfiguration on every read. It passes group "AppLogic", section "SerialDilution", a
 * SettingName key and the matching DEFAULT_ constant. No value is checked or cached here.
 */
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class SerialDilutionConfig
    {
        private const string GroupName = "AppLogic";
        private const string SectionName = "SerialDilution";
        /// <summary>
        /// Declared short so NumSerialDilutionLevels calls the short form of GetLocalValue and
        /// returns a short without a cast.
        /// </summary>
        private const short DEFAULT_NUMBER_OF_SERIAL_DILUTION_LEVELS = 6;
        /// <summary>
        /// A null string constant; its declared type still selects the string form of
        /// GetLocalValue.
        /// </summary>
        private const string DEFAULT_DILUTION_PATTERN = null;
        private const double DEFAULT_HIGHEST_LEVEL_CONCENTRATION = 100.0;
        private const string DEFAULT_LEVEL_NAME_PREFIX = "";
        /// <summary>
        /// LevelNameFormat is returned as text only. If a caller uses it as a .NET numeric format,
        /// "G4" keeps at most four significant digits, so 123.456 formats as "123.5".
        /// </summary>
        private const string DEFAULT_LEVEL_NAME_FORMAT = "G4";
        /// <summary>
        /// Several patterns are held in one space-separated string. It is returned whole and not
        /// split here.
        /// </summary>
        private const string DEFAULT_PRE_DEFINED_DILUTION_PATTERNS = "1:2 1:5 1:10 1:2:5";

        public static short NumSerialDilutionLevels
        {
            get 
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.NumSerialDilutionLevels, DEFAULT_NUMBER_OF_SERIAL_DILUTION_LEVELS);
            }
        }

        public static string DilutionPattern
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.DilutionPattern, DEFAULT_DILUTION_PATTERN); }
        }

        public static double HighestLevelConcentration
        {
            get 
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.HighestLevelConcentration, DEFAULT_HIGHEST_LEVEL_CONCENTRATION);
            }
        }

        public static string LevelNamePrefix
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.LevelNamePrefix, DEFAULT_LEVEL_NAME_PREFIX); }
        }

        public static string LevelNameFormat
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.LevelNameFormat, DEFAULT_LEVEL_NAME_FORMAT); }
        }

        public static string PredefinedDilutionPatterns
        {
            get { return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.PredefinedDilutionPatterns, DEFAULT_PRE_DEFINED_DILUTION_PATTERNS); }
        }

        #region Define Setting Names

        private class SettingName
        {
            internal const string NumSerialDilutionLevels = "NumSerialDilutionLevels";
            internal const string DilutionPattern = "DilutionPattern";
            internal const string HighestLevelConcentration = "HighestLevelConcentration";
            internal const string LevelNamePrefix = "LevelNamePrefix";
            internal const string LevelNameFormat = "LevelNameFormat";
            internal const string PredefinedDilutionPatterns = "PredefinedDilutionPatterns";
        }

        #endregion
    }
}
