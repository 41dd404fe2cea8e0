namespace ValraVia.Data.RMS.Repositories
{
    /// <summary>
    /// Line items in the TransactionEntry table.
    /// </summary>
    public interface ITransactionEntryRepository
    {
    }
}
