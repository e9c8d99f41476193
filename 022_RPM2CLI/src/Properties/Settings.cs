namespace RPM2_CLI.Properties
{
    /// <summary>
    /// The CLI's own settings; DefaultPersonalityPath is where a read personality is saved when
    /// neither /path nor RPM2's own PersonalityDir setting gives a folder (the help text's folder).
    /// </summary>
    internal sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [System.Configuration.ApplicationScopedSetting]
        [System.Configuration.DefaultSettingValue(@"C:\Users\Public\Documents\RPM2\Personalities")]
        public string DefaultPersonalityPath
        {
            get { return (string)this["DefaultPersonalityPath"]; }
        }
    }
}
