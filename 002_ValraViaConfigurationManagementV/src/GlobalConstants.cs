/*
 * Gathers the fixed strings the configuration code shares: section and key names in the
 * configuration file, the table name, separator and default field values of a stored gift item,
 * and one terminal type description. A value changed here must still match what existing
 * configuration files contain, or the keys no longer line up.
 */
namespace ValraVia.Configuration.Management
    {
    /// <summary>
    /// Section and key names of the configuration file (CurrentConfigurationRepository), the layout
    /// of a stored gift card item, and its defaults.
    /// </summary>
    public static class GlobalConstants
        {
        /// <summary>
        /// This is the section name for process variables; the constants after it name its kinds of
        /// process variable.
        /// </summary>
        public const string ProcessVariableGenericKeyName = "ProcessVariables";
        public const string ProcessVariableOfflineModeType = "OfflineMode";
        public const string ProcessVariableCreditCardType = "CreditCard";
        public const string ProcessVariableSignatureInformationType = "SignatureInformation";
        public const string ProcessVariableSignatureBitMapType = "SignatureBitMap";
        public const string ProcessVariableTransactionDetailsType = "TransactionDetails";

        public const string GiftItemTableName = "GiftItems";
        /// <summary>
        /// A single comma separates the fields of a stored gift item.
        /// </summary>
        public const string GiftItemSpiltValue = ",";
        public const string RMSLevelFiveType = "LevelFive";
        /// <summary>
        /// These are the default product category, process code and ticket for a gift item, each
        /// the text 0 rather than a number.
        /// </summary>
        public const string DefaultGiftItemProductCategory = "0";
        public const string DefaultGiftItemProcessCode = "0";
        public const string DefaultGiftItemTicket = "0";

        public const string ValraviaConnectGenericKeyName = "ValraViaConnect";
        public const string ValraviaConnectGiftCardsEnabled = "GiftCardsEnabled";
        public const string ValraviaConnectGiftCardReloadEnabled = "GiftCardReloadEnabled";
        public const string ValraviaConnectGiftSecurityEnabled = "GiftSecurityEnabled";
        public const string ValraviaConnectSecurityLevelKey = "SecurityLevel";
        /// <summary>
        /// The key text is NetEPayHost, which differs from the constant's name; the file holds the
        /// text.
        /// </summary>
        public const string ValraviaConnectNetEposHost = "NetEPayHost";
        public const string ValraviaConnectMerchantId = "MerchantId";
        public const string ValraviaConnectTerminalType = "TerminalType";
        public const string ValraviaConnectUseSerialPort = "UseSerialPort";
        public const string ValraviaConnectDisplayScanned = "DisplayScannedItem";
        public const string ValraviaConnectDisplayMerchant = "DisplayMerchantId";
        /// <summary>
        /// This is the serial port key; keys for its minimum and maximum follow.
        /// </summary>
        public const string SerialEftPortV2Key = "SerialEftPortV2";
        public const string SerialEftPortV2MinKey = "SerialEftPortV2Minimum";
        public const string SerialEftPortV2MaxKey = "SerialEftPortV2Maximum";
        public const string EnableLogging = "EnableLogging";
        public const string SpecialRequireSignatureCheckBoxVoidReturnKey = "RequireSignatureVoidReturn";
        public const string SpecialAmountDisableCheckBoxKey = "DisableAmountConfirm";

        /// <summary>
        /// Description of the terminal type choice that uses the serial port number fields.
        /// </summary>
        public const string SerialTerminalDescriptor = "Serial Port";
        }
    }
