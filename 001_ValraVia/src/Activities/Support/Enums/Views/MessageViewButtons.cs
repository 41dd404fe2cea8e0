/*
 * Button sets a message view can show, from plain OK at zero up to retry, cancel and rollback
 * choices.
 */
namespace ValraVia.Activities.Support.Enums.Views
{
    public enum MessageViewButtons
    {
        OK=0,
        None=1,
        YesNo=2,
        OkPrint=3,
        OkCancel=4,
        CreditDebit=5,
        RetryCancelRollbackTransaction=6,
        ContinueCancelTransaction = 7,
        RetryCancelTransaction = 8

    }
}
