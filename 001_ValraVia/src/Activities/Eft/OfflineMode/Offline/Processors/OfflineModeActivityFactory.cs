using ValraVia.Activities.Support;
using ValraVia.Activities.Support.DTO.Eft;
using ValraVia.Activities.Support.Enums.Eft;
using ValraVia.Activities.Eft.OfflineMode.Offline.Processors.Actions;
using ValraVia.Data.Enums;
using ValraVia.Data.Offline.Repositories;

namespace ValraVia.Activities.Eft.OfflineMode.Offline.Processors
{
    /// <summary>
	/// Offline Mode Data Collection activity factory.
	/// </summary>
	public static class OfflineModeActivityFactory
    {
        /// <summary>
        /// Creates an eft result activity.
        /// </summary>
        /// <param name="eftRequest">The eft request</param>
        public static IEftResultActivity Create(EftRequest eftRequest)
        {
            // Voids and dependent returns recall an entry already stored; any other request
            // creates one.
            switch (eftRequest.PaymentType)
            {
                case PaymentType.Void:
                    return new VoidActivity { EftRequest = eftRequest, OfflineModeRepository = new OfflineModeRepository() };
                case PaymentType.DependentReturn:
                    return new DependentReturnActivity { EftRequest = eftRequest, OfflineModeRepository = new OfflineModeRepository() };
                default:
                    return new CreateEntryActivity { EftRequest = eftRequest, OfflineModeRepository = new OfflineModeRepository() };
            }
        }
    }
}
