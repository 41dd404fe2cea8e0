/*
 * Card brands in a Gallaria result; the card-on-file builder stores NotDefined as Other (8).
 */
namespace ValraVia.Data.Enums
{
    public enum GallariaCardType
    {
        NotDefined=0,
        Debit=1,
        Visa=2,
        Mastercard=3,
        AmericanExpress=4,
        Discover=5,
        Foodstamp=6,
        Cash=7,
        Other=8
    }
}
