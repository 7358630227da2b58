/*
 * Answers two kinds of question for the application. The first is which instrument model and
 * flavor it runs as, decided by matching substrings in the first command-line argument. The second
 * is what a stored setting's value is. The model properties re-read the command line on every
 * access and cache nothing. The typed GetLocalValue and GetUserValue overloads fetch a setting
 * from the local or user AppConfiguration, and fall back to the caller's default when that
 * configuration is unavailable. GetUserStringFromFile returns a whole text file's contents, or a
 * default when reading fails.
 */
using System;
using System.IO;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Configuration info for user settings
	/// </summary>
	public class AppLogicConfiguration
	{
        // category constants for trace statements
        private const string CatBase = "AppLogicConfiguration";
        private const string CatError = "[ERROR] AppLogicConfiguration";
        private const string CatWarning = "[WARNING] AppLogicConfiguration";

        /// <summary>
        /// Name of user setting group
        /// </summary>
        public const string GroupName = "AppLogic";

        /// <summary>
        /// Indicates if this is a tandem mass spec model
        /// </summary>
        public static bool TandemMassSpec
        {
            get
            {
                // Index 0 of GetCommandLineArgs holds the program itself, so the model name is the
                // first real argument; with no arguments every model check here is false.
                string[] appArgs = Environment.GetCommandLineArgs();
                // The test is a substring match after upper-casing, so an argument of "qtof" or
                // "MyQQQ" both yield true.
                bool isTandem = appArgs.Length > 1 && 
                   (appArgs[1].ToUpper().Contains("QQQ") || appArgs[1].ToUpper().Contains("QTOF"));
                return isTandem;
            }
        }

        /// <summary>
        /// Indicates if this is high mass accuracy mass spec model
        /// </summary>
        public static bool HighMassAccuracy
        {
            get
            {
                // Any argument containing "TOF" counts, so "QTOF" makes both this property and
                // TandemMassSpec true.
                string[] appArgs = Environment.GetCommandLineArgs();
                // for now, this applies to all TOF's
                bool highAccMass = appArgs.Length > 1 && appArgs[1].ToUpper().Contains("TOF");
                return highAccMass;
            }
        }

        /// <summary>
        /// GC flavor or LC flavor.
        /// </summary>
        public static bool IsGCFlavor
        {
            get
            {
                string[] appArgs = Environment.GetCommandLineArgs();
                // GC and LC are tested independently, so one argument can set both, one or neither
                // of IsGCFlavor and IsLCFlavor; "QQQ" alone sets neither.
                bool gcFlavor = appArgs.Length > 1 && appArgs[1].ToUpper().Contains("GC");
                return gcFlavor;
            }
        }

        public static bool IsLCFlavor
        {
            get
            {
                string[] appArgs = Environment.GetCommandLineArgs();
                bool lcFlavor = appArgs.Length > 1 && appArgs[1].ToUpper().Contains("LC");
                return lcFlavor;
            }
        }

        /// <summary>
        /// The overload is picked by the static type of the default. An int literal default binds
        /// to the long overload, because int converts implicitly to long and double but not to
        /// short, and long is the better conversion.
        /// </summary>
        public static short GetLocalValue(string group, string section, string setting, short defaultValue)
        {
            AppConfiguration config = AppConfiguration.GetLocalConfiguration();
            // A null configuration returns the caller's default unchanged; otherwise the default
            // is handed to GetValue, which decides the result.
            if (config == null)
                return defaultValue;
            return config.GetValue<short>(group, section, setting, defaultValue);
        }

        public static short GetUserValue(string group, string section, string setting, short defaultValue)
        {
            // Same contract as the local overloads but against the user configuration, so a user
            // value and a local value under the same key are read independently.
            AppConfiguration config = AppConfiguration.GetUserConfiguration();
            if (config == null)
                return defaultValue;
            return config.GetValue<short>(group, section, setting, defaultValue);
        }

        public static long GetLocalValue(string group, string section, string setting, long defaultValue)
        {
            AppConfiguration config = AppConfiguration.GetLocalConfiguration();
            if (config == null)
                return defaultValue;
            return config.GetValue<long>(group, section, setting, defaultValue);
        }

        public static long GetUserValue(string group, string section, string setting, long defaultValue)
        {
            AppConfiguration config = AppConfiguration.GetUserConfiguration();
            if (config == null)
                return defaultValue;
            return config.GetValue<long>(group, section, setting, defaultValue);
        }

        public static double GetLocalValue(string group, string section, string setting, double defaultValue)
        {
            AppConfiguration config = AppConfiguration.GetLocalConfiguration();
            if (config == null)
                return defaultValue;
            return config.GetValue<double>(group, section, setting, defaultValue);
        }

        public static double GetUserValue(string group, string section, string setting, double defaultValue)
        {
            AppConfiguration config = AppConfiguration.GetUserConfiguration();
            if (config == null)
                return defaultValue;
            return config.GetValue<double>(group, section, setting, defaultValue);
        }

        public static bool GetLocalValue(string group, string section, string setting, bool defaultValue)
        {
            AppConfiguration config = AppConfiguration.GetLocalConfiguration();
            if (config == null)
                return defaultValue;
            return config.GetValue<bool>(group, section, setting, defaultValue);
        }

        public static bool GetUserValue(string group, string section, string setting, bool defaultValue)
        {
            AppConfiguration config = AppConfiguration.GetUserConfiguration();
            if (config == null)
                return defaultValue;
            return config.GetValue<bool>(group, section, setting, defaultValue);
        }

        /// <summary>
        /// For strings the default may itself be null, and it is returned as is when the
        /// configuration is unavailable.
        /// </summary>
        public static string GetLocalValue(string group, string section, string setting, string defaultValue)
        {
            AppConfiguration config = AppConfiguration.GetLocalConfiguration();
            if (config == null)
                return defaultValue;
            return config.GetValue<string>(group, section, setting, defaultValue);
        }

        public static string GetUserValue(string group, string section, string setting, string defaultValue)
        {
            AppConfiguration config = AppConfiguration.GetUserConfiguration();
            if (config == null)
                return defaultValue;
            return config.GetValue<string>(group, section, setting, defaultValue);
        }

        /// <summary>
        /// fileNameSetting is opened directly as a path, so a relative name resolves against the
        /// process's current directory.
        /// </summary>
        public static string GetUserStringFromFile(string fileNameSetting, string defaultValue)
        {
            string value = defaultValue;
            TextReader tr = null;
            try
            {
                tr = new StreamReader(fileNameSetting);
                // value is only replaced once ReadToEnd finishes, so any failure leaves the
                // default in place; an empty file yields an empty string, not the default.
                value = tr.ReadToEnd();
            }
            catch (Exception exc)
            {
                // Every exception, such as a missing file or denied access, is swallowed here and
                // only traced as a warning carrying the path and the exception text.
                Trace.WriteLineIf(ts.TraceWarning, string.Format(CultureInfo.InvariantCulture, "Failed to load user configuration data file {0}\r\n{1}", fileNameSetting, exc), CatWarning);
            }
            finally
            {
                // The reader is closed whether or not reading succeeded; it stays null if the
                // StreamReader constructor threw, hence the check.
                if (tr != null)
                    tr.Close();
            }
            return value;
        }

	}
}
