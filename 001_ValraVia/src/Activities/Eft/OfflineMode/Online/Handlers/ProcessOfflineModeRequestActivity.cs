/*
 * Online-side activity for a stored OfflineModeEntity, which must be set through its property
 * before Execute is called. CreateOfflineModeProcessResult takes a GallariaResult and produces the
 * EftResult that this activity returns.
 */
using ValraVia.Data.Enums;
using ValraVia.Data.Offline.Models;
using ValraVia.Activities.Support;
using ValraVia.Activities.Support.DTO.Eft;
using ValraVia.Activities.Support.DTO.Eft.Gallaria;
using ValraVia.Activities.Eft.OfflineMode.Online.Processors;

namespace ValraVia.Activities.Eft.OfflineMode.Online.Handlers
{
    public class ProcessOfflineModeRequestActivity : IEftResultActivity
    {
        public OfflineModeEntity OfflineModeEntity { get; set; }

        public EftResult Execute()
        {
            return null;
        }

        private EftResult CreateOfflineModeProcessResult(GallariaResult gallariaEftResult)
        {
            return null;
        }
    }
}
