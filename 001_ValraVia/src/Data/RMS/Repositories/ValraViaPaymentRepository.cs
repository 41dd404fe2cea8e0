/*
 * Gets one payment by ID through the base Query helper, returning the first match or null when no
 * row has that ID. Other reads and writes come from the base class.
 */
using System.Linq;
using ValraVia.Data.RMS.Models;
using ValraVia.DataAccess;

namespace ValraVia.Data.RMS.Repositories
{
    /// <summary>
    /// Reads and writes the ValraViaPayment table of the store database.
    /// </summary>
    public class ValraViaPaymentRepository : RepositoryBase<ValraViaPaymentEntity>, IVIPayPaymentRepository
    {
        public ValraViaPaymentRepository()
        {
        }

        public override DatabaseTable PrimaryTable
        {
            get { return DatabaseTable.ValraViaPayment; }
        }

        public ValraViaPaymentEntity GetByPaymentId(int paymentId)
        {
            return Query("SELECT * FROM " + TableName + " WHERE [" + ValraViaPaymentFieldNames.Id + "] = @ID", Parameter("@ID", paymentId)).FirstOrDefault();
        }
    }
}
