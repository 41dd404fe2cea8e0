using ValraVia.Data.RMS.Models;
using ValraVia.DataAccess;

namespace ValraVia.Data.RMS.Repositories
{
    /// <summary>
    /// Batch totals in the Batch table.
    /// </summary>
    public interface IBatchRepository : IRepositoryBase<BatchEntity>
    {
    }
}
