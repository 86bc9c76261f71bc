namespace JalbeVia.Properties {

    // The part's settings: the carriers service's address for the web reference (overridable in the app's config).
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:9024/JalbeViaPDS.asmx")]
        public string JalbeVia_WServicios1_JalbeViaPDS {
            get {
                return ((string)(this["JalbeVia_WServicios1_JalbeViaPDS"]));
            }
        }
    }
}
