namespace ValraVia.Activities.Support.TransferObjects.Eft.Gallaria
{
    /// <summary>
    /// The stored entry of the original payment a void, return or manual request refers to.
    /// </summary>
    public class TransactionEntryModel
    {
        public string ProcessId { get; set; }

        public string ApprovalNumber { get; set; }

        public string Track1 { get; set; }

        public string Track2 { get; set; }

        public string AvsStreetAddress { get; set; }

        public string AvsPostalCode { get; set; }

        public string IpAddress { get; set; }

        /// <summary>Why the entry was invalidated; null while it is valid.</summary>
        public string InvalidationReason { get; set; }
    }
}
