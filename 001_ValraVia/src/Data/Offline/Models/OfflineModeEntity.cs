using SQLite;
using ValraVia.Data.Enums;

namespace ValraVia.Data.Offline.Models
{
    /// <summary>
    /// A payment taken while the processor was unreachable, kept in the local offline store until
    /// it is sent.
    /// </summary>
    [Table("OfflineMode")]
    public class OfflineModeEntity
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        /// <summary>
        /// Id of the ValraViaPayment row the entry was recorded for.
        /// </summary>
        [Indexed]
        public int ValraViaPaymentEntityId { get; set; }

        [Indexed]
        public string InvoiceNumber { get; set; }

        public OfflineModeProcessingStatus Status { get; set; }
    }
}
