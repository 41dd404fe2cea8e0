/*
 * Card account types for payer data; after Unknown, the values start at three.
 */
namespace ValraVia.Data.Enums
{
    public enum PayerDataAccountType
    {
        Unknown=0,
        AmericanExpress=3,
        Visa=4,
        Mastercard=5,
        Discover=6
    }
}
