namespace ValraVia.Data.RMS.DataContext
{
    /// <summary>
    /// A sale of the Transaction table, as far as the configuration window looks at it.
    /// </summary>
    public class RetailTransaction
    {
        public int TransactionNumber { get; set; }

        public TransactionStatusGroup Status { get; set; }
    }
}
