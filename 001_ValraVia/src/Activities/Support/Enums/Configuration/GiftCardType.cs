/*
 * Gift card kinds: pre-valued, open-valued or reload, numbered zero to two.
 */
namespace ValraVia.Activities.Support.Enums.Configuration
{
    public enum GiftCardType
    {
        PreValued=0,
        OpenValued=1,
        Reload=2
    }
}
