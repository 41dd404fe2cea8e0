using RetailHero.POS.Core.Shared.Contracts.Models;
using ValraVia.Activities.Support;
using ValraVia.Data.RMS.Models;
using ValraVia.Data.RMS.Repositories;

namespace ValraVia.Activities.DataInteraction
{
    /// <summary>
    ///     The Payment Adjustment Activity
    /// </summary>
    public class PaymentAdjustmentActivity : IVoidActivity
    {
        #region Fields

        /// <summary>
        ///     The record identifier.
        /// </summary>
        private int recordId;

        #endregion

        #region Properties
        /// <summary>
        ///     Gets or sets the TipAmount.
        /// </summary>
        /// <value>
        ///     The the TipAmount.
        /// </value>
        public decimal TipAmount { get; set; }

        /// <summary>
        ///     Gets or sets the TransactionNumber.
        /// </summary>
        /// <value>
        ///     The the TransactionNumber.
        /// </value>
        public int TransactionNumber { get; set; }

        /// <summary>
        ///     Gets or sets the ValraViaPaymentEntity.
        /// </summary>
        /// <value>
        ///     The the ValraViaPaymentEntity.
        /// </value>
        public ValraViaPaymentEntity ValraViaPaymentEntity { get; set; }

        /// <summary>
        /// Gets or sets the transaction.
        /// </summary>
        /// <value>
        /// The transaction.
        /// </value>
        public ITransaction Transaction { get; set; }

        #endregion

        #region BatchEntity Repository Support

        /// <summary>
        ///     Gets or sets the vip pay batch repository.
        /// </summary>
        /// <value>
        ///     The vip pay batch repository.
        /// </value>
        public IBatchRepository BatchRepository { get; set; }

        #endregion

        #region DailySales Repository Support

        /// <summary>
        ///     Gets or sets the daily sales repository.
        /// </summary>
        /// <value>
        ///     The daily sales repository.
        /// </value>
        public IDailySalesRepository DailySalesRepository { get; set; }

        #endregion

        #region TenderEntry Repository Support

        /// <summary>
        ///     Gets or sets the vip pay tender entry repository.
        /// </summary>
        /// <value>
        ///     The vip pay tender entry repository.
        /// </value>
        public ITenderEntryRepository TenderEntryRepository { get; set; }

        #endregion

        #region Transaction Repository Support

        /// <summary>
        ///     Gets or sets the vip pay transaction repository.
        /// </summary>
        /// <value>
        ///     The vip pay transaction repository.
        /// </value>
        public ITransactionRepository TransactionRepository { get; set; }

        #endregion

        #region TenderTotals Repository Support

        /// <summary>
        ///     Gets or sets the vip pay tender totals repository.
        /// </summary>
        /// <value>
        ///     The vip pay tender totals repository.
        /// </value>
        public ITenderTotalsRepository TenderTotalsRepository { get; set; }

        #endregion

        #region TransactionEntry Repository Support

        /// <summary>
        ///     Gets or sets the vip pay transaction entry repository.
        /// </summary>
        /// <value>
        ///     The vip pay transaction entry repository.
        /// </value>
        public ITransactionEntryRepository TransactionEntryRepository { get; set; }

        #endregion

        #region PaymentAdjustment Repository Support

        /// <summary>
        ///     Gets or sets the vip pay payment adjustment repository.
        /// </summary>
        /// <value>
        ///     The vip pay payment adjustment repository.
        /// </value>
        public IVIPayPaymentAdjustmentRepository ValraViaPaymentAdjustmentRepository { get; set; }
        #endregion

        #region Item Repository Support

        /// <summary>
        ///     Gets or sets the vip pay item repository.
        /// </summary>
        /// <value>
        ///     The vip pay item repository.
        /// </value>
        public IItemRepository ItemRepository { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        ///     Executes the activity.
        /// </summary>
        public void Execute()
        {
        }

        #endregion
    }
}
