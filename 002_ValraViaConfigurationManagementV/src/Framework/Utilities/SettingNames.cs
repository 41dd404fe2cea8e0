namespace ValraVia.Configuration.Management.Framework.Utilities
    {
    /// <summary>
    /// Names of settings read through RegistryManagement.GetStringSetting.
    /// </summary>
    public static class SettingNames
        {
        public const string GiftCardCashout = "GiftCardCashout";
        }
    }
