namespace LordaTor.Properties {

    // The part's settings: the AC service's address for the web-service proxy (overridable in the app's config).
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:9001/WSAC/AC_Service.asmx")]
        public string LordaTor_TransferenciaPrueba_AC_Service {
            get {
                return ((string)(this["LordaTor_TransferenciaPrueba_AC_Service"]));
            }
        }
    }
}
