/*
 * Gift card actions: balance check, cash out or issuing a new card, with Unknown at zero.
 */
namespace ValraVia.Activities.Support.Enums.Views.GiftCard
{
    public enum GiftCardActionType
    {
        Unknown=0,
        CheckBalance=1,
        CashOut=2,
        IssueNew=3
    }
}
