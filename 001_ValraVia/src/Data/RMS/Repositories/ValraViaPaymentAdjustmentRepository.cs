using System.Linq;
using ValraVia.Data.RMS.Models;
using ValraVia.DataAccess;

namespace ValraVia.Data.RMS.Repositories
{
    /// <summary>
    /// Reads and writes the ValraViaPaymentAdjustment table of the store database.
    /// </summary>
    public class ValraViaPaymentAdjustmentRepository : RepositoryBase<ValraViaPaymentAdjustmentEntity>, IVIPayPaymentAdjustmentRepository
    {
        public ValraViaPaymentAdjustmentRepository()
        {
        }

        public override DatabaseTable PrimaryTable
        {
            get { return DatabaseTable.ValraViaPaymentAdjustment; }
        }

        public ValraViaPaymentAdjustmentEntity QueryValraViaPaymentAdjustment()
        {
            return new ValraViaPaymentAdjustmentEntity();
        }

        /// <summary>
        /// Updates the tip of the row with the same transaction number and last four digits, or
        /// adds a row when there is none.
        /// </summary>
        public void UpdateValraViaPaymentAdjustment(ValraViaPaymentAdjustmentEntity adjustment)
        {
            var parameters = new[]
            {
                Parameter("@TransactionNumber", adjustment.TransactionNumber),
                Parameter("@AccountLastFour", adjustment.AccountLastFour),
                Parameter("@TipAmount", adjustment.TipAmount),
                Parameter("@TransactionEntryID", adjustment.TransactionEntryId),
                Parameter("@ValraViaPaymentID", adjustment.ValraViaPaymentId)
            };
            if (Execute("UPDATE " + TableName + " SET [TipAmount] = @TipAmount WHERE [TransactionNumber] = @TransactionNumber AND [AccountLastFour] = @AccountLastFour", parameters) == 0)
            {
                Execute("INSERT INTO " + TableName + " ([TransactionEntryID], [TransactionNumber], [ValraViaPaymentID], [AccountLastFour], [TipAmount]) " +
                        "VALUES (@TransactionEntryID, @TransactionNumber, @ValraViaPaymentID, @AccountLastFour, @TipAmount)",
                        parameters.Select(p => Parameter(p.ParameterName, p.Value)).ToArray());
            }
        }
    }
}
