using System.Collections.Generic;
using ValraVia.Data.RMS.Models;
using ValraVia.DataAccess;

namespace ValraVia.Data.RMS.Repositories
{
    /// <summary>
    /// Cards on file in the ValraViaCardOnFile table.
    /// </summary>
    public interface IVIPayCardOnFileRepository : IRepositoryBase<ValraViaCardOnFileEntity>
    {
        /// <summary>
        /// Returns every card on file of the customer, active or not.
        /// </summary>
        IEnumerable<ValraViaCardOnFileEntity> GetAllForCustomer(int customerId);
    }
}
