/*
 * Checks that outlier settings come from a layered application configuration. A temporary folder
 * gets a copy of the assembly, named after the folder, and an .exe.config that declares an
 * AppLogic/OutlierSetup section. Before AppConfiguration.Initialize the OutlierConfig properties
 * return defaults. After it they read the file, falling back to defaults for unreadable or absent
 * keys. Edits made through the local configuration show at once and survive Cleanup(true) followed
 * by a new Initialize.
 */
using System.IO;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Xunit;

namespace Tests.Quant
{
    public class ConfigurationTests
    {
        /// <summary>
        /// The section has one number, one string and one non-numeric value, and
        /// RelativeRetentionTimeWindow is absent, so the four properties cover the read, unreadable
        /// and absent cases.
        /// </summary>
        const string Config = @"<?xml version=""1.0"" encoding=""utf-8""?>
<configuration>
  <configSections>
    <sectionGroup name=""AppLogic"">
      <section name=""OutlierSetup"" type=""System.Configuration.AppSettingsSection, System.Configuration, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"" allowExeDefinition=""MachineToLocalUser"" />
      <section name=""Command"" type=""System.Configuration.AppSettingsSection, System.Configuration, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"" allowExeDefinition=""MachineToLocalUser"" />
    </sectionGroup>
  </configSections>
  <AppLogic>
    <OutlierSetup>
      <add key=""AccuracyMaxPercentDeviation"" value=""12.5"" />
      <add key=""UncertaintyMode"" value=""Absolute"" />
      <add key=""RetentionTimeWindow"" value=""not a number"" />
    </OutlierSetup>
  </AppLogic>
</configuration>";

        [Fact]
        public void SectionsReadTheLayeredConfiguration()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            // The config file is named as the exe path plus .config, the .NET convention for
            // application configuration files.
            string exe = Path.Combine(dir, Path.GetFileName(dir) + ".exe");
            File.Copy(typeof(AppConfiguration).Assembly.Location, exe);
            File.WriteAllText(exe + ".config", Config);

            Assert.Equal(20.0, OutlierConfig.AccuracyMaxPercentDeviation);   // not initialized: default
            AppConfiguration.Initialize(exe, "GC1", null);
            try
            {
                Assert.Equal(12.5, OutlierConfig.AccuracyMaxPercentDeviation);
                Assert.Equal("Absolute", OutlierConfig.UncertaintyMode);
                Assert.Equal(10.0, OutlierConfig.RetentionTimeWindow);          // unreadable: default
                Assert.Equal(10.0, OutlierConfig.RelativeRetentionTimeWindow);  // absent: default

                AppConfiguration config = AppConfiguration.GetLocalConfiguration();
                config.SetString("AppLogic", "OutlierSetup", "UncertaintyMode", "Percent");
                Assert.Equal("Percent", OutlierConfig.UncertaintyMode);
                config.RemoveString("AppLogic", "OutlierSetup", "UncertaintyMode");
                Assert.Equal("Relative", OutlierConfig.UncertaintyMode);         // removed: default

                config.SetString("AppLogic", "OutlierSetup", "RelativeRetentionTimeWindow", "2.5");
                // Cleanup(true) and a fresh Initialize make the value come back from storage, so
                // the assertion shows the SetString edit was saved.
                AppConfiguration.Cleanup(true);
                AppConfiguration.Initialize(exe, "GC1", null);
                Assert.Equal(2.5, OutlierConfig.RelativeRetentionTimeWindow);    // saved: read back
            }
            finally
            {
                // The location is read before Cleanup(false), because after cleanup
                // GetLocalConfiguration returns null, as asserted below.
                string saved = AppConfiguration.GetLocalConfiguration()?.Location;
                AppConfiguration.Cleanup(false);
                if (saved != null && Directory.Exists(saved)) Directory.Delete(Path.GetDirectoryName(saved), true);
            }
            Assert.Null(AppConfiguration.GetLocalConfiguration());
            Directory.Delete(dir, true);
        }
    }
}
