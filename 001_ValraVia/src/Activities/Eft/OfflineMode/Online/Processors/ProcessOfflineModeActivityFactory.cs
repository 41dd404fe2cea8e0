/*
 * Static factory for the online side of offline mode that turns a stored OfflineModeEntity into an
 * activity. activityMap links each supported PaymentType to a function that builds an
 * IGallariaEftActivity from the entity.
 */
using System;
using System.Collections.Generic;
using ValraVia.Data.Enums;
using ValraVia.Data.Offline.Models;
using ValraVia.Activities.Support;

namespace ValraVia.Activities.Eft.OfflineMode.Online.Processors
{
    public static class ProcessOfflineModeActivityFactory
    {
        /// <summary>
        /// Only CreditSwiped, CreditTap, EBTManualUnsolicitedKeying and PIN are keys. Looking up
        /// any other PaymentType with the indexer throws KeyNotFoundException.
        /// </summary>
        static Dictionary<PaymentType, Func<OfflineModeEntity, IGallariaEftActivity>> activityMap = new Dictionary<PaymentType, Func<OfflineModeEntity, IGallariaEftActivity>>()
        {
            { PaymentType.CreditSwiped, f => null },
            { PaymentType.CreditTap, f => null },
            { PaymentType.EBTManualUnsolicitedKeying, f => null },
            { PaymentType.PIN, f => null },
        };

        public static IGallariaActivity Create(OfflineModeEntity offlineModeEntity)
        {
            return null;
        }
    }
}
