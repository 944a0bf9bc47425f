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
    }
}
