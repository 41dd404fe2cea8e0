using ValraVia.Data.RMS.Models;
using ValraVia.DataAccess;

namespace ValraVia.Data.RMS.Repositories
{
    /// <summary>
    /// Reads and writes the Batch table of the store database.
    /// </summary>
    public class BatchRepository : RepositoryBase<BatchEntity>, IBatchRepository
    {
        public BatchRepository()
        {
        }

        public override DatabaseTable PrimaryTable
        {
            get { return DatabaseTable.Batch; }
        }
    }
}
