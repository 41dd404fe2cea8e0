namespace ValraVia.Activities.Support.TransferObjects.Eft.Gallaria
{
    /// <summary>
    /// The log entry of the current payment.
    /// </summary>
    public class TransactionLogModel
    {
        /// <summary>Reference text kept with the payment, such as the EBT voucher.</summary>
        public string ReferenceData { get; set; }
    }
}
