/*
 * Application settings reached through Default: one static instance, wrapped by Synchronized for
 * access from several threads.
 */
namespace caldaNia.Properties {
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        public Settings() {
        }

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
    }
}
