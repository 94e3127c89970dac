/*
 * Application-scoped settings, read from the application's configuration through one synchronized
 * shared instance. Both flags are read-only here and default to false when the configuration gives
 * no value.
 */
namespace BelvoNor.Properties
{
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default => defaultInstance;

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DemoMode => ((bool)(this["DemoMode"]));

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowRecordStatus => ((bool)(this["ShowRecordStatus"]));
    }
}
