namespace OutlookAddIn.Properties
{
    public sealed partial class Settings
    {
        public Settings()
        {
            // Every value is handed to the settings provider as set, so that a provider which
            // writes only values set since loading (Mono's does) keeps the others in user.config.
            this.SettingsSaving += delegate
            {
                foreach (global::System.Configuration.SettingsPropertyValue value in this.PropertyValues)
                {
                    value.PropertyValue = value.PropertyValue;
                }
            };
        }

        // Default is synchronized: its indexer locks on it, but Mono's Save does not, so syncs
        // that end together would write user.config at once.
        public override void Save()
        {
            lock (this) base.Save();
        }
    }
}
