/*
 * Icon shown in a message view; Message is zero and therefore the default.
 */
namespace ValraVia.Activities.Support.Enums.Views
{
    public enum MessageViewIcon
    {
        Message=0,
        Error=1,
        Information=2,
        OK=3,
        Warning=4,
    }
}
