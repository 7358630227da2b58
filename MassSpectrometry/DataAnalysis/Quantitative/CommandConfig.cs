/*
 * Builds the list of assembly names to search for command classes. It merges a fixed default list
 * with an optional comma-separated list from the local configuration and drops duplicates.
 */
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Configuration of quant application commands.
    /// </summary>
    public sealed class CommandConfig
    {
        #region Configuration constants

        // config setting group name
        private const string GroupName = "AppLogic";
        // config setting section name
        private const string SectionName = "Command";

        // config setting names
        private sealed class SettingName
        {
            internal const string CommandAssemblies = "CommandAssemblies";
        }

        #endregion

        // default list of assemblies to search for command classes.
        private const string DEFAULT_COMMAND_ASSEMBLIES = "AppCommandContext,QuantAppCmd,QuantReport";

        /// <summary>
        /// Default constructor is disabled;
        /// </summary>
        private CommandConfig()
        {
        }

        public static string[] GetCommandAssemblyNames()
        {
            AppConfiguration config = AppConfiguration.GetLocalConfiguration();
            string assemblyNames = null;
            if (config != null)
                assemblyNames = config.GetString(GroupName, SectionName, SettingName.CommandAssemblies);

            // The set keeps one copy of each name, compared case-sensitively and without trimming,
            // so " QuantReport" with a leading space stays distinct from "QuantReport".
            HashSet<string> namesHash = new HashSet<string>();
            string[] defaultNames = DEFAULT_COMMAND_ASSEMBLIES.Split(',');
            if (defaultNames != null)
                foreach (string a in defaultNames)
                    if (!namesHash.Contains(a))
                        namesHash.Add(a);
            // With a configured "QuantReport,Custom", the result holds the three defaults plus
            // "Custom"; a missing or empty setting yields only the defaults.
            if (!String.IsNullOrEmpty(assemblyNames))
            {
                string[] namesFromConfig = assemblyNames.Split(',');
                if (namesFromConfig != null)
                    foreach (string a in namesFromConfig)
                        if (!namesHash.Contains(a))
                            namesHash.Add(a);
            }
            // The order of the returned names follows the set's enumeration, which HashSet does
            // not guarantee.
            List<string> list = new List<string>(namesHash);
            return list.ToArray();
        }

    }
}
