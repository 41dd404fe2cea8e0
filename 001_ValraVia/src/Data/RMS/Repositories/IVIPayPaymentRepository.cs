using System.Collections.Generic;
using ValraVia.Data.RMS.Models;
using ValraVia.DataAccess;

namespace ValraVia.Data.RMS.Repositories
{
    /// <summary>
    /// Card payments in the ValraViaPayment table.
    /// </summary>
    public interface IVIPayPaymentRepository : IRepositoryBase<ValraViaPaymentEntity>
    {
        /// <summary>
        /// Returns the payment with the given id, or null.
        /// </summary>
        ValraViaPaymentEntity GetByPaymentId(int paymentId);
    }
}
