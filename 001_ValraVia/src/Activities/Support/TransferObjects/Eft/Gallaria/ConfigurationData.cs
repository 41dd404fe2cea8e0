namespace ValraVia.Activities.Support.TransferObjects.Eft.Gallaria
{
    /// <summary>
    /// Holds the EFT configuration values the commands read.
    /// </summary>
    public static class ConfigurationData
    {
        public static ConfigurationSettings Settings { get; } = new ConfigurationSettings();
    }
}
