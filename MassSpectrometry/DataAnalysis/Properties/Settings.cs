/*
 * Holds one shared settings instance, wrapped by ApplicationSettingsBase.Synchronized so that
 * access through Default is thread-synchronized; the class declares no settings of its own.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        public Settings() {
        }
    }
}
