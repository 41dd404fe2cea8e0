/*
 * Recall activity created for PaymentType.DependentReturn, with all behaviour inherited from
 * BaseRecallActivity.
 */
namespace ValraVia.Activities.Eft.OfflineMode.Offline.Processors.Actions
{
    public class DependentReturnActivity : BaseRecallActivity
    {
    }
}
