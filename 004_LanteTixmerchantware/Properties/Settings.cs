/*
 * Exposes one application-scoped web-service URL through a single shared, synchronized settings
 * instance; callers read Settings.Default, and the indexer returns the configured value or else
 * the attribute's default.
 */
namespace LanteTix.Properties {
    
    
    // The part's settings: the card gateway's URL that TXRetail31 reads (overridden in the host program's .config).
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Created once, when the class is first used; Synchronized wraps it so several threads can
        /// read the settings store.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Application scope makes the value read-only at run time, so the property has no setter.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:9004/TXRetail31.asmx")]
        public string PS_TarjetaCeditoNet_merchantware_TXRetail31 {
            get {
                // The indexer key must match the property name exactly; an unknown name throws at
                // run time instead of failing to compile.
                return ((string)(this["PS_TarjetaCeditoNet_merchantware_TXRetail31"]));
            }
        }
    }
}
