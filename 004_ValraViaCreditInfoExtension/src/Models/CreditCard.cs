/*
 * Defines numeric card type codes whose names label stored card types, and a string-only card
 * model for display.
 */
namespace ValraViaCreditInfoExtension.Models
{
    public enum GallariaCardType
    {
        NotDefined = 0, Debit = 1, Visa=2, Mastercard=3, AmericanExpress=4, Discover=5, Foodstamp=6, Cash=7, Other=8
    }
    public class CreditCard
    {
        public string Last4 { get; set; }
        public string Expiration { get; set; }
        public string CardType { get; set; }

    }
}
