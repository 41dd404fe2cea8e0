/*
 * Payment frequency; the card-on-file builder turns NotDefined into OneTime.
 */
namespace ValraVia.Data.Enums
{
    public enum GallariaFrequency
    {
        NotDefined=0,
        OneTime=1,
        Recurring=2
    }
}
