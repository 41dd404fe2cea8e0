/*
 * Recall activity created for PaymentType.Void, with all behaviour inherited from
 * BaseRecallActivity.
 */
namespace ValraVia.Activities.Eft.OfflineMode.Offline.Processors.Actions
{
    public class VoidActivity : BaseRecallActivity
    {
    }
}
