namespace ValraVia.Activities.Support.DTO.DeviceInteraction
{
    /// <summary>
    /// The card data of one card read, from the Ingenico terminal or the mobile card reader.
    /// </summary>
    public class IngenicoCardReadResponse
    {
        public string AccountDataSource { get; set; }

        public string EntryType { get; set; }

        public string CardHolderName { get; set; }

        /// <summary>
        /// The card's BIN (its first six digits).
        /// </summary>
        public string CardIssuerId { get; set; }

        public string EncryptedTrack2Discretionary { get; set; }

        public string EncryptionBlock { get; set; }

        public string EncryptionBlockType { get; set; }

        public string KeySerialNumber { get; set; }

        public string MaskedAccountNumber { get; set; }

        public string ExpirationDate { get; set; }

        public string ServiceCode { get; set; }
    }
}
