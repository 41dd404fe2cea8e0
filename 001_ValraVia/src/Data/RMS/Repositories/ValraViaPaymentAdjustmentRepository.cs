using System.Data.SqlClient;
using ValraVia.Data.RMS.Models;
using ValraVia.DataAccess;
using ValraVia.DataAccess.Helpers;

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
        /// adds a row when there is none, linked to the payment of the transaction with those last
        /// four digits (a payment is keyed by its tender entry's ID).
        /// </summary>
        public void UpdateValraViaPaymentAdjustment(ValraViaPaymentAdjustmentEntity adjustment)
        {
            if (Execute("UPDATE " + TableName + " SET [TipAmount] = @TipAmount WHERE [TransactionNumber] = @TransactionNumber AND [AccountLastFour] = @AccountLastFour", Parameters(adjustment)) == 0)
            {
                adjustment.ValraViaPaymentId = adjustment.TransactionEntryId = Utility.ConvertToInt(
                    Scalar("SELECT TOP 1 [ID] FROM [" + DatabaseTable.ValraViaPayment + "] WHERE [TransactionNumber] = @TransactionNumber AND [AccountLastFour] = @AccountLastFour ORDER BY [ID]",
                           Parameters(adjustment)));
                Execute("INSERT INTO " + TableName + " ([TransactionEntryID], [TransactionNumber], [ValraViaPaymentID], [AccountLastFour], [TipAmount]) " +
                        "VALUES (@TransactionEntryID, @TransactionNumber, @ValraViaPaymentID, @AccountLastFour, @TipAmount)",
                        Parameters(adjustment));
            }
        }

        private static SqlParameter[] Parameters(ValraViaPaymentAdjustmentEntity adjustment)
        {
            return new[]
            {
                Parameter("@TransactionNumber", adjustment.TransactionNumber),
                Parameter("@AccountLastFour", adjustment.AccountLastFour),
                Parameter("@TipAmount", adjustment.TipAmount),
                Parameter("@TransactionEntryID", adjustment.TransactionEntryId),
                Parameter("@ValraViaPaymentID", adjustment.ValraViaPaymentId)
            };
        }
    }
}
