namespace ValraVia.Activities.Support.DTO.Eft
{
    /// <summary>
    /// Card number helpers.
    /// </summary>
    public static class CardNumberExtensions
    {
        /// <summary>
        /// Keeps only the last visibleDigits characters of the card number and pads them on the
        /// left with '*' to length characters, so no more of the number is stored.
        /// </summary>
        public static string SecureCardNumber(this string cardNumber, int visibleDigits, int length)
        {
            string visible = cardNumber.Length > visibleDigits ? cardNumber.Substring(cardNumber.Length - visibleDigits) : cardNumber;
            return visible.PadLeft(length, '*');
        }
    }
}
