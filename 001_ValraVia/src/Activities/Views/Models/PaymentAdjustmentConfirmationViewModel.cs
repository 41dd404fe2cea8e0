/*
 * Holds an original and an adjusted sale amount for a confirmation dialog, with a fixed title.
 * Each amount is also shown as currency text. The text properties are formatted on every read from
 * the decimal values, so they never need a separate update.
 */
namespace ValraVia.Activities.Views.Models
{

    #region Using Directives

    #endregion

    using System.ComponentModel;

    public class PaymentAdjustmentConfirmationViewModel : INotifyPropertyChanged
    {
        #region Constants and Fields

        private decimal _originalSaleAmount;
        private decimal _adjustedSaleAmount;

        private PropertyChangedEventHandler _PropertyChanged;

        #endregion

        #region Properties

        public string Title { get { return "Payment Adjustment Confirmation"; } }

        public string OriginalSaleAmountText
        {
            // The "C" format follows the current culture, so 12.5 reads as "$12.50" under en-US.
            get { return string.Format("{0:C}", this.OriginalSaleAmount); }
        }

        public string AdjustedSaleAmountText
        {
            get { return string.Format("{0:C}", this.AdjustedSaleAmount); }
        }

        /// <summary>
        /// Setting this changes what OriginalSaleAmountText returns on its next read.
        /// </summary>
        public decimal OriginalSaleAmount
        {
            get { return this._originalSaleAmount; }
            set
            {
                this._originalSaleAmount = value;
            }
        }

        public decimal AdjustedSaleAmount
        {
            get { return this._adjustedSaleAmount; }
            set
            {
                this._adjustedSaleAmount = value;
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

        #endregion
    }
}
