namespace ValraVia.Configuration.Management.Framework.Utilities
    {
    /// <summary>
    /// Descriptions stored or reported with the settings.
    /// </summary>
    public static class SettingDescriptions
        {
        public const string GiftCardCashoutDescription = "Lookup code of the gift card cash-out item";
        public const string GiftCardSubsystemDescription = "Gift card subsystem enabled";
        }
    }
