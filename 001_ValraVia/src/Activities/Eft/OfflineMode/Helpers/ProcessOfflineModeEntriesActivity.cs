namespace ValraVia.Activities.Eft.OfflineMode.Helpers
{
    using ValraVia.Activities.Eft.OfflineMode.Online.Handlers;
    using ValraVia.Data.Enums;
    using ValraVia.Data.Offline.Repositories;

    /// <summary>
    /// Sends the pending offline mode entries once the processor is reachable: each goes through
    /// ProcessOfflineModeRequestActivity and is marked Processed when a result comes back, Error
    /// when none does.
    /// </summary>
    public class ProcessOfflineModeEntriesActivity
    {
        public IOfflineModeRepository OfflineModeRepository { get; set; }

        public void PerformOfflineBatch()
        {
            foreach (var entry in this.OfflineModeRepository.ByStatus(OfflineModeProcessingStatus.Pending))
            {
                var result = new ProcessOfflineModeRequestActivity { OfflineModeEntity = entry }.Execute();

                entry.Status = result != null ? OfflineModeProcessingStatus.Processed : OfflineModeProcessingStatus.Error;
                this.OfflineModeRepository.Update(entry);
            }
        }
    }
}
