/*
 * Payment version numbers; One is the only value besides NotDefined.
 */
namespace ValraVia.Data.Enums
{
    public enum ValraViaPaymentVersion
    {
        NotDefined=0,
        One=1
    }
}
