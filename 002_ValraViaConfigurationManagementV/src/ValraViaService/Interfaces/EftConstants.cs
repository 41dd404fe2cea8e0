namespace ValraVia.Configuration.ValraViaService.Interfaces
    {
    /// <summary>
    /// Section and key names of the EFT settings in the configuration file.
    /// </summary>
    public static class EftConstants
        {
        public const string EftSectionName = "Eft";
        public const string IsV2 = "IsV2";
        }
    }
