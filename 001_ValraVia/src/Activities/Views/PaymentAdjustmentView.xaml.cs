/*
 * Binds a PaymentAdjustmentViewModel to the payment adjustment form. On Process it writes the
 * typed transaction number, last four and tip into a record queried from
 * ValraViaPaymentAdjustmentRepository and passes that record back for update. Input is read
 * straight from the text boxes and checked by HasRequiredInputs before any conversion. Clear hands
 * off to the view model, and the tip adjustment button only moves focus to the last-four box.
 */
namespace ValraVia.Activities.Views
{
    #region Usings

    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;

    using ValraVia.Activities.Support;
    using ValraVia.Activities.Views.Models;
    using ValraVia.Data.RMS.Models;
    using ValraVia.Data.RMS.Repositories;

    using RetailHero.POS.Core.Shared.Contracts.Models;

    #endregion
    /// <summary>
    /// Interaction logic for PaymentAdjustmentView.xaml
    /// </summary>
    public partial class PaymentAdjustmentView : Window
    {
        #region Constants and Fields

        private PaymentAdjustmentViewModel _dataContext;

        #endregion

        #region Propertiess

        /// <summary>
        /// This class never assigns it, so a caller must set it before Process is clicked. A null
        /// value throws once the inputs pass validation.
        /// </summary>
        public IVIPayPaymentAdjustmentRepository ValraViaPaymentAdjustmentRepository { get; set; }

        public ITransactionEntryRepository TransactionEntryRepository { get; set; }

        #endregion

        #region Constructors and Destructors

        public PaymentAdjustmentView()
        {
            this.InitializeComponent();
        }

        public PaymentAdjustmentView(PaymentAdjustmentViewModel viewModel)
        {
            this.InitializeComponent();

            this._dataContext = viewModel;

            this.DataContext = this._dataContext;
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Event handler for the OnButtonClick event.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="args">The event arguments.</param>
        private void OnProcessClick(object sender, RoutedEventArgs args)
        {
            // HasRequiredInputs refuses the text that the conversions below cannot take.
            if (!this.HasRequiredInputs())
            {
                return;
            }

            var vippayPaymentAdjustment = this.ValraViaPaymentAdjustmentRepository.QueryValraViaPaymentAdjustment();

            // Convert.ToInt64 parses with the same current-culture integer rules as long.TryParse,
            // so text that passed the check converts; for example "1042" becomes 1042.
            vippayPaymentAdjustment.TransactionNumber = Convert.ToInt64(this.TransactionNumberTextBox.Text);
            // Trimmed so that spaces typed around the digits are not stored.
            vippayPaymentAdjustment.AccountLastFour = this.LastFourTextBox.Text.Trim();
            // An empty tip box stores 0. Otherwise "2.50" becomes 2.50m under a culture that uses
            // a dot as decimal separator.
            vippayPaymentAdjustment.TipAmount = string.IsNullOrEmpty(this.TipAmountTextBox.Text) ? 0 : Convert.ToDecimal(this.TipAmountTextBox.Text);

            this.ValraViaPaymentAdjustmentRepository.UpdateValraViaPaymentAdjustment(vippayPaymentAdjustment);
        }

        private void OnTipAdjustmentClick(object sender, RoutedEventArgs args)
        {
            this.LastFourTextBox.Focus();
        }

        private void OnClearClick(object sender, RoutedEventArgs args)
        {
            this._dataContext.Clear();
        }

        private void OnCloseClick(object sender, RoutedEventArgs args)
        {
            this.Close();
        }

        #endregion

        #region Methods

        private bool HasRequiredInputs()
        {
            // A transaction number and a last four are required; an empty tip counts as 0.
            long transactionNumber;
            decimal tipAmount;
            // A tip of only spaces is refused, because it is not empty yet fails decimal.TryParse.
            // A transaction number such as "12a" fails the first test.
            return long.TryParse(this.TransactionNumberTextBox.Text, out transactionNumber)
                && !string.IsNullOrWhiteSpace(this.LastFourTextBox.Text)
                && (string.IsNullOrEmpty(this.TipAmountTextBox.Text) || decimal.TryParse(this.TipAmountTextBox.Text, out tipAmount));
        }

        private void PopulatePreviousTransientData(ValraViaPaymentEntity vippayPayment)
        {
            // Fills the transaction number box from an existing payment record, using the number's
            // default ToString form.
            this.TransactionNumberTextBox.Text = vippayPayment.TransactionNumber.ToString();
        }

        private bool HasRefundedInGroup(ValraViaPaymentEntity vippayPayment)
        {
            return true;
        }

        private void ClearFields(string approvalCode, string approvalTextColor)
        {
            
        }


        #endregion
    }
}
