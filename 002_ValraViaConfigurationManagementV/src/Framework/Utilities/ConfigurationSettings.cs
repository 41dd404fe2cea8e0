/*
 * Holds the key strings for the processor settings as constants, so every place that reads or
 * writes a setting uses the same spelling. The string value, not the constant's name, is the name
 * the setting is kept under.
 */
namespace ValraVia.Configuration.Management.Framework.Utilities
    {
    /// <summary>
    /// Names of the processor (Gallaria) settings kept through RegistryManagement.
    /// </summary>
    public static class ConfigurationSettings
        {
        /// <summary>
        /// Renaming a value here makes a setting already saved under the old string unreachable,
        /// because lookups then use the new key.
        /// </summary>
        public const string GiftCardsAllowedText = "GiftCardsAllowed";
        public const string UnlinkedReturnsAllowedText = "UnlinkedReturnsAllowed";
        public const string ReturnsToGiftCardOnlyText = "ReturnsToGiftCardOnly";
        public const string BlockOtherTendersText = "BlockOtherTenders";
        public const string AdjustPaymentsText = "AdjustPayments";
        public const string TipLineLabelText = "TipLineLabel";
        public const string TipProductNameText = "TipProductName";
        public const string GiftCardSubsystemText = "GiftCardSubsystem";
        public const string UseOfflineModeForLargeText = "UseOfflineModeForLarge";
        public const string OfflineModeDatabasePathText = "OfflineModeDatabasePath";
        public const string EmailNotificationsText = "EmailNotifications";
        public const string BinValidationRequiredText = "BinValidationRequired";
        public const string InvalidBinText = "InvalidBin";
        }
    }
