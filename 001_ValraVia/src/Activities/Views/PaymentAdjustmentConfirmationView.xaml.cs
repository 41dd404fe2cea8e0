namespace ValraVia.Activities.Views
{
    #region Usings

    using System.Windows;
    using System.Windows.Controls;

    using ValraVia.Activities.Views.Models;
    using ValraVia.Data.RMS.Models;

    #endregion
    /// <summary>
    /// Interaction logic for PaymentAdjustmentConfirmationView.xaml
    /// </summary>
    public partial class PaymentAdjustmentConfirmationView : Window
    {
        private PaymentAdjustmentConfirmationViewModel _dataContext;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public PaymentAdjustmentConfirmationView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The given model becomes the binding source for the title and the amount labels.
        /// </summary>
        public PaymentAdjustmentConfirmationView(PaymentAdjustmentConfirmationViewModel viewModel)
        {
            this.InitializeComponent();

            this._dataContext = viewModel;

            this.DataContext = this._dataContext;
        }
       
        /// <summary>
        /// Event handler for the OnButtonClick event.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="args">The event arguments.</param>
        private void OnCancelClick(object sender, RoutedEventArgs args)
        {
            this.Close();
        }

        /// <summary>
        /// Authorize only closes the window, the same as Cancel, and DialogResult is not set, so a
        /// caller cannot tell the two buttons apart from the result.
        /// </summary>
        private void OnAuthorizeButtonClick(object sender, RoutedEventArgs args)
        {
            this.Close();
        }
    }
}
