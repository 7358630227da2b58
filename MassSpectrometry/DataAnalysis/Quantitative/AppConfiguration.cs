using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using System.Threading;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    //---------------------------------------------------------------------
    // AppConfiguration
    //---------------------------------------------------------------------

    /// <summary>
    /// Provides access to configuration settings shared by all users of the 
    /// application, along with the ability to save changes to those settings.
    /// </summary>
    public sealed class AppConfiguration
    {
        /// <summary>
        /// Lower levels are read from temp copies taken at open. _Save writes the user files while
        /// holding a cross-process mutex.
        /// </summary>
        private const string CatError = "[ERROR] AppConfiguration";
        private const string CatWarning = "[WARNING] AppConfiguration";

        // use Mutex to prevent simultaneous access to config files
        private const string MutexName = "MHQuant_AppConfiguration";
        /// <summary>
        /// The single shared instance. The static accessors return null before Initialize and after
        /// Cleanup.
        /// </summary>
        private static AppConfiguration s_instance;

        private Configuration m_configUser;
        private Configuration m_configAppInst;
        private string m_originalPathUser;
        private string m_originalPathAppInst;

        /// <summary>
        /// Temp copies of the machine, exe, roaming and app+instrument configs, taken at open;
        /// Dispose deletes them.
        /// </summary>
        private string m_tempMachine;
        private string m_tempExe;
        private string m_tempRoaming;
        private string m_tempLocal;

        private static string _tempFolder;

        #region Static methods

        /// <summary>
        /// Gets the storage location used by default (PerUserRoaming).
        /// </summary>
        /// <value></value>
        public static ConfigurationUserLevel DefaultUserLevel
        {
            get { return ConfigurationUserLevel.PerUserRoaming; }
        }


        public static void Initialize(string exePath, string instrument, string application)
        {
            s_instance = new AppConfiguration(exePath, instrument, application);
        }

        /// <summary>
        /// With update true, changes are saved before the temp files are deleted. With false,
        /// unsaved changes are discarded.
        /// </summary>
        public static void Cleanup(bool update)
        {
            if (s_instance != null)
            {
                if (update)
                {
                    s_instance._Save();
                }

                s_instance.Dispose();                
            }

            s_instance = null;
        }

        public static void Save()
        {
            if (s_instance != null)
            {
                s_instance._Save();
            }
        }

        #endregion


        /// <summary>
        /// Provides read access to the local (PerUserRoamingAndLocal) configuration.
        /// User is encouraged to save with single call at end
        /// </summary>
        /// <returns></returns>
        public static AppConfiguration GetLocalConfiguration()
        {
            // Both accessors return the same instance; the two names do not pick different
            // storage.
            return s_instance;
        }
        /// <summary>
        /// Provides read access to the local (PerUserRoaming) configuration.
        /// User is encouraged to save with single call at end
        /// </summary>
        /// <returns></returns>
        public static AppConfiguration GetUserConfiguration()
        {
            return s_instance;
        }


        #region Construction

        private AppConfiguration(string exePath, string instrument, string application)
        {
            Open(exePath, instrument, application);
        }

        #endregion


        /// <summary>
        /// Gets the full path to the application setting files
        /// This is the folder that contains the local config file
        /// </summary>
        /// <value></value>
        public string Location
        {
            get 
            { 
                // path is "[Location]\user.[App+Instrument].config"
                return Path.GetDirectoryName(m_originalPathAppInst);
            }
        }


        /// <summary>
        /// Gets a value in the configuration with the specified section and setting
        /// names, or the default value if the setting is not found.
        /// </summary>
        /// <param name="section">The section name.</param>
        /// <param name="setting">The name of the setting.</param>
        /// <param name="defaultValue">The default value to use if no value is 
        /// configured with the specified names.</param>
        /// <returns></returns>
        public T GetValue<T>(string section, string setting, T defaultValue)
        {
            return this.GetValue<T>(null, section, setting, defaultValue);
        }

        /// <summary>
        /// Gets a configured value with the specified section and setting names, 
        /// using the specified default value if the setting is not found.
        /// </summary>
        /// <param name="group"></param>
        /// <param name="section">The section name.</param>
        /// <param name="setting">The name of the setting.</param>
        /// <param name="defaultValue">The default value to use if no value is configured 
        /// with the specified names.</param>
        /// <returns></returns>
        public T GetValue<T>(string group, string section, string setting, T defaultValue)
        {
            // A missing setting and a failed conversion both yield defaultValue. Conversion uses
            // the invariant culture, so "1.5" reads as 1.5 on any locale.
            T value = defaultValue;
            var str = GetString(group, section, setting);
            if (str != null)
            {
                var converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(T));
                try
                {
                    value = (T)converter.ConvertFromString(null,
                        System.Globalization.CultureInfo.InvariantCulture, str);
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ex, CatError);
                    value = defaultValue;
                }
            }

            return value;
        }

        /// <summary>
        /// Gets a configured string with the specified section and setting names, 
        /// or null if the setting is not found.
        /// </summary>
        /// <param name="sectionName">Name of the section.</param>
        /// <param name="settingName">Name of the setting.</param>
        /// <returns></returns>
        public string GetString(string sectionName, string settingName)
        {
            return GetString(null, sectionName, settingName);
        }

        /// <summary>
        /// Gets a configured string with the specified section and setting names, 
        /// or null if the setting is not found.
        /// </summary>
        /// <param name="sectionName">Name of the section.</param>
        /// <param name="settingName">Name of the setting.</param>
        /// <returns></returns>
        public string GetString(string groupName, string sectionName, string settingName)
        {
            // Reads go through GetSection, which may redirect to the roaming configuration.
            var section = GetSection(groupName, sectionName) as AppSettingsSection;
            if (section == null)
            {
                return null;
            }

            var element = section.Settings[settingName];
            if (element == null)
            {
                return null;
            }

            return element.Value;
        }

        /// <summary>
        /// Sets a string value in the local (configuration that have PerUserRoamingAndLocal) 
        /// configuration file with the specified section and setting names.
        /// </summary>
        /// <param name="sectionName">Name of the section.</param>
        /// <param name="settingName">Name of the setting.</param>
        /// <param name="value">The value to set.</param>
        public void SetString(string sectionName, string settingName, string value)
        {
            SetString(null, sectionName, settingName, value);
        }

        /// <summary>
        /// Sets a string value in the local (configuration that have PerUserRoamingAndLocal) 
        /// configuration file with the specified section and setting names.
        /// </summary>
        /// <param name="sectionName">Name of the section.</param>
        /// <param name="settingName">Name of the setting.</param>
        /// <param name="value">The value to set.</param>
        public void SetString(string groupName, string sectionName, string settingName, string value)
        {
            ConfigurationSection cfgSect = null;

            // Writes always go to the app+instrument configuration. New grouped sections may be
            // defined down to the local user level, so they can be stored in the local file.
            if (!String.IsNullOrEmpty(groupName))
            {
                var cfgGroup = m_configAppInst.GetSectionGroup(groupName);
                if (cfgGroup == null)
                {
                    cfgGroup = new ConfigurationSectionGroup();
                    m_configAppInst.SectionGroups.Add(groupName, cfgGroup);
                }

                cfgSect = cfgGroup.Sections[sectionName];
                if (cfgSect == null)
                {
                    cfgSect = new AppSettingsSection();
                    cfgSect.SectionInformation.AllowExeDefinition = ConfigurationAllowExeDefinition.MachineToLocalUser;
                    cfgGroup.Sections.Add(sectionName, cfgSect);
                }
            }
            else
            {
                cfgSect = m_configAppInst.Sections[sectionName];
                if (cfgSect == null)
                {
                    cfgSect = new AppSettingsSection();
                    m_configAppInst.Sections.Add(sectionName, cfgSect);
                }
            }

            // If an existing section under this name is not an AppSettingsSection, it is left
            // untouched and the value is dropped.
            var section = cfgSect as AppSettingsSection;
            if (section == null)
            {
                return;
            }

            // An existing key is overwritten rather than duplicated.
            if (section.Settings[settingName] == null)
            {
                section.Settings.Add(settingName, value);
            }
            else
            {
                section.Settings[settingName].Value = value;
            }
        }

        /// <summary>
        /// Removes the setting with the specified setting and section name
        /// from the local storage (configuration that have PerUserRoamingAndLocal).
        /// </summary>
        /// <param name="sectionName">Name of the section.</param>
        /// <param name="settingName">Name of the setting.</param>
        public void RemoveString(string sectionName, string settingName)
        {
            RemoveString(null, sectionName, settingName);
        }

        /// <summary>
        /// Removes the setting with the specified setting and section name
        /// from the local storage (configuration that have PerUserRoamingAndLocal).
        /// </summary>
        /// <param name="sectionName">Name of the section.</param>
        /// <param name="settingName">Name of the setting.</param>
        public void RemoveString(string groupName, string sectionName, string settingName)
        {
            var section = GetSection(groupName, sectionName) as AppSettingsSection;
            if (section == null)
            {
                return;
            }

            section.Settings.Remove(settingName);
        }

        /// <summary>
        /// Gets the configured section with the specified section name.
        /// </summary>
        /// <param name="groupName"></param>
        /// <param name="sectionName">The name of the section.</param>
        /// <returns></returns>
        public ConfigurationSection GetSection(string groupName, string sectionName)
        {
            var section = GetSection(m_configAppInst, groupName, sectionName);
            if (section == null)
            {
                return null;
            }

            // Sections that may be defined only down to the roaming user are read from the roaming
            // configuration, so roaming values take precedence for them.
            if (ConfigurationAllowExeDefinition.MachineToRoamingUser == section.SectionInformation.AllowExeDefinition)
            {
                section = GetSection(m_configUser, groupName, sectionName);
            }

            return section; 
        }

#region Local Helpers

        public static string TempFolder
        {
            get
            {
                // only resolve once
                if (_tempFolder == null)
                {
                    // see if MassHunter is installed
                    _tempFolder = Registry.GetValue(@"HKEY_LOCAL_MACHINE\Software\Agilent\MassHunter", "CustomerHome", null) as string;
                    if (!String.IsNullOrEmpty(_tempFolder))
                    {
                        // add on subfolder
                        _tempFolder = Path.Combine(_tempFolder, "log", "quanttemp");
                    }
                    else
                    {
                        // use system temp folder instead
                        _tempFolder = Path.GetTempPath();
                    }
                }
                return _tempFolder;
            }
        }


        private void Open(string exePath, string instrument, string application)
        {
            // The named mutex serialises Open and _Save across processes, so no process reads
            // these files while another is writing them.
            Mutex mutex = new Mutex(false, MutexName);
            try
            {
                mutex.WaitOne();

                string tempFolder;
                // If the preferred temp folder cannot be created, the system temp folder is used
                // instead.
                try
                {
                    tempFolder = TempFolder;
                    if (!Directory.Exists(tempFolder))
                    {
                        Directory.CreateDirectory(tempFolder);
                    }
                }
                catch
                {
                    tempFolder = Path.GetTempPath();
                }


                // copy machine config file
                Configuration configTemp = ConfigurationManager.OpenExeConfiguration(exePath);
                string path = configTemp.FilePath;


                // drop in application specific settings
                string appconfig;
                ExeConfigurationFileMap map;
                if (!String.IsNullOrEmpty(application))
                {
                    appconfig = Path.GetDirectoryName(exePath);
                    appconfig = Path.Combine(appconfig, "applications", application, Path.GetFileName(path));

                    // An application file is used only if it exists under
                    // applications\<application>\ beside the exe, with the same file name as the
                    // exe config.
                    if (File.Exists(appconfig))
                    {
                        m_tempMachine = PathUtil.GetTempFileName(tempFolder, null, 0);

                        // The current exe config is saved as a machine-level file so the
                        // application file layers on top of it. The merged result then becomes the
                        // exe-level temp file.
                        configTemp.SaveAs(m_tempMachine, ConfigurationSaveMode.Full, true);

                        // merge in curves specific to application
                        map = new ExeConfigurationFileMap();
                        map.MachineConfigFilename = m_tempMachine;
                        map.ExeConfigFilename = appconfig;

                        configTemp = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);

                        m_tempExe = PathUtil.GetTempFileName(tempFolder, null, 0);

                        configTemp.SaveAs(m_tempExe, ConfigurationSaveMode.Full, true);
                    }
                }

                // create default exe
                if (m_tempExe == null)
                {
                    // Without an application file, a plain copy of the exe config serves as the
                    // exe level.
                    m_tempExe = PathUtil.GetTempFileName(tempFolder, null, 0);
                    configTemp.SaveAs(m_tempExe, ConfigurationSaveMode.Full, true);
                }


                /// roaming config user
                m_originalPathUser = GenerateConfigFilePath(exePath, DefaultUserLevel);
                // The roaming level is opened on the real user file and then snapshotted to temp,
                // so later layers read the copy.
                map = new ExeConfigurationFileMap();
                if (m_tempMachine != null) map.MachineConfigFilename = m_tempMachine;
                map.ExeConfigFilename = m_tempExe;
                map.RoamingUserConfigFilename = m_originalPathUser;

                m_configUser = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.PerUserRoaming);

                m_tempRoaming = PathUtil.GetTempFileName(tempFolder, null, 0);

                m_configUser.SaveAs(m_tempRoaming);



                /// app+instrument config user
                m_originalPathAppInst = GenerateConfigFilePath(exePath, DefaultUserLevel);
                m_originalPathAppInst = Path.GetDirectoryName(m_originalPathAppInst);
                m_originalPathAppInst = Path.Combine(m_originalPathAppInst, "user");
                
                // For example, an empty application and empty instrument give
                // user.Std.defaultinstrument.config in the folder of the roaming user.config.
                if (String.IsNullOrEmpty(instrument))
                {
                    instrument = "defaultinstrument";
                }

                m_originalPathAppInst += "." + (String.IsNullOrEmpty(application) ? "Std" : application);
                m_originalPathAppInst += "." + instrument;
                m_originalPathAppInst += ".config";

                map = new ExeConfigurationFileMap();
                if (m_tempMachine != null) map.MachineConfigFilename = m_tempMachine;
                map.ExeConfigFilename = m_tempExe;
                // The local level is layered over the roaming temp copy, so values from both are
                // visible through m_configAppInst.
                map.RoamingUserConfigFilename = m_tempRoaming;
                map.LocalUserConfigFilename = m_originalPathAppInst;

                m_configAppInst = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.PerUserRoamingAndLocal);

                m_tempLocal = PathUtil.GetTempFileName(tempFolder, null, 0);

                m_configAppInst.SaveAs(m_tempLocal);
            }
            finally
            {
                // Release happens in finally, so a failed open does not leave other processes
                // waiting.
                mutex.ReleaseMutex();
                mutex.Close();
            }
        }


        /// <summary>
        /// Target directories are created first because a first run may have none. Only
        /// ConfigurationException is caught; IO errors propagate after the mutex is released.
        /// </summary>
        private void _Save()
        {
            Mutex mutex = new Mutex(false, MutexName);
            try
            {
                mutex.WaitOne();
                string folder = Path.GetDirectoryName(m_originalPathAppInst);
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                // Minimal mode writes only values that differ from the inherited levels.
                m_configAppInst.Save(ConfigurationSaveMode.Minimal);

                folder = Path.GetDirectoryName(m_originalPathUser);
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                m_configUser.Save(ConfigurationSaveMode.Minimal);

                ExeConfigurationFileMap map = new ExeConfigurationFileMap();
                if (m_tempMachine != null) map.MachineConfigFilename = m_tempMachine;
                map.ExeConfigFilename = m_tempExe;
                map.RoamingUserConfigFilename = m_tempRoaming;
                map.LocalUserConfigFilename = m_originalPathAppInst;

                // Reopening reads the file just saved, so later reads and saves follow the save.
                m_configAppInst = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.PerUserRoamingAndLocal);
            }
            catch (ConfigurationException exc)
            {
                Trace.WriteLineIf(ts.TraceError, exc, CatError);
            }
            finally
            {
                mutex.ReleaseMutex();
                mutex.Close();
            }
        }

        /// <summary>
        /// Failures are ignored, so a locked temp file may be left behind.
        /// </summary>
        private static void DeleteFile(string file)
        {
            try { File.Delete(file); }
            catch { }
        }

        private void Dispose()
        {
            if (m_tempMachine != null)
            {
                DeleteFile(m_tempMachine);
                m_tempMachine = null;
            }
            if (m_tempExe != null)
            {
                DeleteFile(m_tempExe);
                m_tempExe = null;
            }
            if (m_tempRoaming != null)
            {
                DeleteFile(m_tempRoaming);
                m_tempRoaming = null;
            }
            if (m_tempLocal != null)
            {
                DeleteFile(m_tempLocal);
                m_tempLocal = null;
            }
            m_configUser = null;
            m_configAppInst = null;
        }

        /// <summary>
        /// Returns null when the group or the section is absent.
        /// </summary>
        private static ConfigurationSection GetSection(Configuration config, string groupName, string sectionName)
        {
            ConfigurationSection section;
            if (!String.IsNullOrEmpty(groupName))
            {
                var group = config.GetSectionGroup(groupName);
                if (group == null)
                {
                    return null;
                }

                section = group.Sections[sectionName];
            }
            else
            {
                section = config.Sections.Get(sectionName);
            }

            if (section == null)
            {
                return null;
            }

            return section;
        }
#endregion


        /// <summary>
        /// Determines the path of the file that is used for the specified
        /// configuration source by combining the specified executable path with 
        /// the specified configuration path.
        /// </summary>
        /// <param name="exePath">The path to the executing file.</param>
        /// <param name="level">Configuration level</param>
        /// <returns>The path to the configuration file.</returns>
        public static string GenerateConfigFilePath(string exePath, ConfigurationUserLevel level)
        {
            return GenerateConfigFilePath(exePath, level, "user.config");
        }

        /// <summary>
        /// Determines the path of the file that is used for the specified
        /// configuration source by combining the specified executable path with 
        /// the specified configuration path.
        /// </summary>
        /// <param name="exePath">The path to the executing file.</param>
        /// <param name="level">Configuration level</param>
        /// <param name="filename">Name of configuration file</param>
        /// <returns>The path to the configuration file.</returns>
        public static string GenerateConfigFilePath(string exePath, ConfigurationUserLevel level, string filename)
        {
            return GenerateConfigFilePath(exePath, level, "MassHunter Quant", filename);
        }

        /// <summary>
        /// Determines the path of the file that is used for the specified
        /// configuration source by combining the specified executable path with 
        /// the specified configuration path.
        /// </summary>
        /// <param name="exePath">The path to the executing file.</param>
        /// <param name="level">Configuration level</param>
        /// <param name="appgroup">Application grouping subfolder</param>
        /// <param name="filename">Name of configuration file</param>
        /// <returns>The path to the configuration file.</returns>
        public static string GenerateConfigFilePath(string exePath, ConfigurationUserLevel level, string appgroup, string filename)
        {
            // determine if roamed/local or just local storage
            string path = Environment.GetFolderPath(
                level == ConfigurationUserLevel.PerUserRoamingAndLocal ?
                    Environment.SpecialFolder.LocalApplicationData :
                    Environment.SpecialFolder.ApplicationData);

            FileVersionInfo vinfo = FileVersionInfo.GetVersionInfo(exePath);
            string company = vinfo.CompanyName;
            string version = vinfo.FileVersion;

            if (!String.IsNullOrEmpty(company))
            {
                // For example, "Some Company" becomes "Some_Company".
                path = Path.Combine(path, company.Replace(' ', '_')); // remove space for folder name
            }

            if (!String.IsNullOrEmpty(appgroup))
            {
                path = Path.Combine(path, appgroup);
            }

            path = Path.Combine(path, Path.GetFileName(exePath), version, filename);

            return path;
        }
    }
}
