namespace ValraVia.Data.RMS.DataContext
{
    /// <summary>
    /// State of a sale in the Transaction table's Status column; Closed is the default.
    /// </summary>
    public enum TransactionStatusGroup
    {
        Open=0,
        Pending=1,
        Closed=2
    }
}
