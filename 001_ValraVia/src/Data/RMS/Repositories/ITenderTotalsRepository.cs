namespace ValraVia.Data.RMS.Repositories
{
    /// <summary>
    /// Tender totals in the TenderTotals table.
    /// </summary>
    public interface ITenderTotalsRepository
    {
    }
}
