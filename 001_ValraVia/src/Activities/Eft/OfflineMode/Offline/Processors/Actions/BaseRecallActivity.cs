/*
 * Shared base for activities that act on an offline-mode entry already stored. VoidActivity and
 * DependentReturnActivity derive from it without adding members, so both run the same Execute.
 * OfflineModeActivityFactory picks between them by PaymentType and sets EftRequest and a new
 * OfflineModeRepository before handing the object back as IEftResultActivity.
 */
using ValraVia.Activities.Support;
using ValraVia.Activities.Support.DTO.Eft;
using ValraVia.Activities.Support.Enums.Eft;
using ValraVia.Data.Offline.Repositories;

namespace ValraVia.Activities.Eft.OfflineMode.Offline.Processors.Actions
{
    public abstract class BaseRecallActivity : IEftResultActivity
    {
        private bool isValid;

        public OfflineModeRepository OfflineModeRepository { get; set; }

        public EftRequest EftRequest { get; set; }

        public EftResult Execute()
        {
            return null;
        }

        private bool Validate()
        {
            return true;
        }

        private void UpdateStatus()
        {
        }

        private bool IsRecallAllowed()
        {
            return true;
        }

        private EftResult CreateSuccessEftResult()
        {
            return null;
        }

        private void LogRecall()
        {
        }
    }
}
