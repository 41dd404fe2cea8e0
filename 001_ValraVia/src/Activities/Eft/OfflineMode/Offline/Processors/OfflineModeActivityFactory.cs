using ValraVia.Activities.Support;
using ValraVia.Activities.Support.DTO.Eft;
using ValraVia.Activities.Support.Enums.Eft;
using ValraVia.Activities.Eft.OfflineMode.Offline.Processors.Actions;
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
            // Always returns null whatever the request, so callers must handle a missing activity.
            return null;
        }
    }
}
