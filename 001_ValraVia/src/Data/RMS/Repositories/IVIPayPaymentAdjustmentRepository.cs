using System.Collections.Generic;
using ValraVia.Data.RMS.Models;
using ValraVia.DataAccess;

namespace ValraVia.Data.RMS.Repositories
{
    /// <summary>
    /// Tip adjustments in the ValraViaPaymentAdjustment table.
    /// </summary>
    public interface IVIPayPaymentAdjustmentRepository : IRepositoryBase<ValraViaPaymentAdjustmentEntity>
    {
        /// <summary>
        /// Returns a new adjustment to fill in and pass to UpdateValraViaPaymentAdjustment.
        /// </summary>
        ValraViaPaymentAdjustmentEntity QueryValraViaPaymentAdjustment();

        /// <summary>
        /// Stores the tip amount of the adjustment for its transaction number and last four digits.
        /// </summary>
        void UpdateValraViaPaymentAdjustment(ValraViaPaymentAdjustmentEntity adjustment);
    }
}
