/*
 * Reads and writes stored cards through the base repository. GetAllForCustomer returns a
 * customer's cards in ID order, inactive cards included, since the query does not filter on
 * Active.
 */
using System.Collections.Generic;
using ValraVia.Data.RMS.Models;
using ValraVia.DataAccess;

namespace ValraVia.Data.RMS.Repositories
{
    /// <summary>
    /// Reads and writes the ValraViaCardOnFile table of the store database.
    /// </summary>
    public class ValraViaCardOnFileRepository : RepositoryBase<ValraViaCardOnFileEntity>, IVIPayCardOnFileRepository
    {
        public ValraViaCardOnFileRepository()
        {
        }

        public override DatabaseTable PrimaryTable
        {
            get { return DatabaseTable.ValraViaCardOnFile; }
        }

        public IEnumerable<ValraViaCardOnFileEntity> GetAllForCustomer(int customerId)
        {
            return Query("SELECT * FROM " + TableName + " WHERE [CustomerID] = @CustomerID ORDER BY [ID]", Parameter("@CustomerID", customerId));
        }
    }
}
