namespace ValraVia.Activities.Support.Enums.DeviceInteraction
{
    /// <summary>
    /// Values are single byte codes; NotDefined is negative so it never equals a byte.
    /// </summary>
    public enum IngenicoSignatureInputField
    {
        /// <summary>
        /// Signature field value not yet defined.
        /// </summary>
        NotDefined=-1,
        /// <summary>
        /// Field accepted.
        /// </summary>
        Accepted=(byte)'\x02',
        /// <summary>
        /// Field clear.
        /// </summary>
        Clear=(byte)'\x08',
        /// <summary>
        /// Response from the merchant: "No".
        /// </summary>
        No=(byte)'N',
        /// <summary>
        /// Response from the merchant: "Yes".
        /// </summary>
        Yes=(byte)'Y'
    }
}
