/*
 * Matches the device's card type against a fixed set of names, ignoring case, so "visa" and "VISA"
 * both give "Visa".
 */
namespace ValraVia.Activities.Support.DTO.Eft.Helpers
{
    /// <summary>
    /// Maps the device's card type to the EPayment record's card type.
    /// </summary>
    public static class CardTypeMapping
    {
        public static string ConvertToEPaymentCardType(string cardType)
        {
            // A null card type is read as empty, so it falls to "Other" instead of throwing.
            switch ((cardType ?? string.Empty).ToUpperInvariant())
            {
                case "EBTFS": return "EBT Food";
                case "EBTCASH": return "EBT Cash";
                case "M/C": return "MasterCard";
                case "VISA": return "Visa";
                case "AMEX": return "AmEx";
                case "DCVR": return "Discover";
                default: return "Other";
            }
        }
    }
}
