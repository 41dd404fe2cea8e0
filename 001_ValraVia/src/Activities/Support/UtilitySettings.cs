namespace ValraVia.Activities.Support
{
    /// <summary>
    /// The settings the EFT activities read, by provider.
    /// </summary>
    public class UtilitySettings
    {
        public SettingsProvider Provider { get; } = new SettingsProvider();
    }
}
