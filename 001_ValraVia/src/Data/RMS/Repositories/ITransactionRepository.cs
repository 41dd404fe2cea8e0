namespace ValraVia.Data.RMS.Repositories
{
    /// <summary>
    /// Sales in the Transaction table.
    /// </summary>
    public interface ITransactionRepository
    {
    }
}
