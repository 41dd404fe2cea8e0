namespace ValraVia.Activities.Configuration
{
    using System.Linq;
    using ValraVia.Activities.Support;
    using ValraVia.Activities.Support.DTO.Configuration;
    using ValraVia.Data.Enums;
    using ValraVia.Data.Offline.Repositories;

    public class ConvertOfflineModeEntriesForDisplayActivity : IResultActivity<OfflineModeDisplayEntry[]>
    {
        /// <summary>
        /// Lists the offline store's entries with the processing console's status marks: blank
        /// while pending, "8" once sent and "d" when it failed.
        /// </summary>
        public OfflineModeDisplayEntry[] Execute()
            {
                return this.OfflineModeRepository.All().Select(e => new OfflineModeDisplayEntry
                {
                    InvoiceNumber = e.InvoiceNumber,
                    ProcessingStatus = e.Status == OfflineModeProcessingStatus.Processed ? "8" : e.Status == OfflineModeProcessingStatus.Error ? "d" : string.Empty
                }).ToArray();
            }

        public IOfflineModeRepository OfflineModeRepository { get; set; }
    }
}
