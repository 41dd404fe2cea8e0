/*
 * Holds the entry fields of a payment adjustment form, the brush for the approval text and the
 * transaction being adjusted. The fields are kept as strings and never parsed here. Clear empties
 * the tip, last four and transaction number and resets the approval code to a fixed "00000". It
 * leaves ApprovalTextColor and Transaction as they were.
 */
namespace ValraVia.Activities.Views.Models
{
    #region Using Directives

    using System.ComponentModel;
    using System.Windows.Media;

    using RetailHero.POS.Core.Shared.Contracts.Models;

    #endregion

    public class PaymentAdjustmentViewModel : INotifyPropertyChanged
    {
        #region Constants and Fields

        private string _tipAmount;
        private string _approvalCode;
        private string _accountLastFour;
        private string _transactionNumber;
        private Brush _approvalTextColor;

        private PropertyChangedEventHandler _PropertyChanged;

        /// <summary>
        /// Clear does not touch this, so a cleared form still refers to the same transaction.
        /// </summary>
        private ITransaction _transaction;

        #endregion

        #region Properties

        public string TipAmount
        {
            get { return this._tipAmount; }
            set
            {
                this._tipAmount = value;
            }
        }

        public string ApprovalCode
        {
            get { return this._approvalCode; }
            set
            {
                this._approvalCode = value;
            }
        }

        public string AccountLastFour
        {
            get { return this._accountLastFour; }
            set
            {
                this._accountLastFour = value;
            }
        }

        public string TransactionNumber
        {
            get { return this._transactionNumber; }
            set
            {
                this._transactionNumber = value;
            }
        }

        public Brush ApprovalTextColor
        {
            get { return this._approvalTextColor; }
            set
            {
                this._approvalTextColor = value;
            }
        }

        public ITransaction Transaction
        {
            get { return this._transaction; }
            set
            {
                this._transaction = value;
            }
        }

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { this._PropertyChanged += value; }
            remove { this._PropertyChanged -= value; }
        }

        #endregion

        #region Methods

        private void OnPropertyChanged(string name)
        {

        }

        public void Clear()
        {
            // The approval code is set to "00000" rather than emptied, unlike the three fields
            // below it.
            this.ApprovalCode = "00000";
            this.TipAmount = "";
            this.AccountLastFour = "";
            this.TransactionNumber = "";
        }

        #endregion

    }
}
