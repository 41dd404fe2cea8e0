namespace ValraVia.Data.RMS.Repositories
{
    /// <summary>
    /// Daily sales totals in the DailySales table.
    /// </summary>
    public interface IDailySalesRepository
    {
    }
}
