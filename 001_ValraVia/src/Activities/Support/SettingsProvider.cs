namespace ValraVia.Activities.Support
{
    /// <summary>
    /// Settings grouped by area.
    /// </summary>
    public class SettingsProvider
    {
        public EftSettings Eft { get; } = new EftSettings();
    }
}
