/*
 * Shows the stored card of the customer attached to the current transaction. The constructor
 * resolves the transaction services from the shared service provider and subscribes to customer
 * selected, updated and cleared events, and a loaded command offers a further refresh. Each
 * refresh reads one card row for the customer ID through a single SQL connection that is opened
 * and closed around every query. Last4, CardType and Expiration raise change notifications so a
 * bound view updates.
 */
using RetailHero.POS.Core.Shared.BaseClasses;
using RetailHero.POS.Core.Shared.Commands;
using RetailHero.POS.Core.Shared.Contracts.Models;
using RetailHero.POS.Core.Shared.Contracts.Services;
using RetailHero.POS.Core.Shared.Contracts.ViewModels;
using RetailHero.POS.Core.Shared.Services;

using System;
using System.Data.SqlClient;
using System.Windows.Input;
using ValraViaCreditInfoExtension.Logging;
using ValraViaCreditInfoExtension.Models;

namespace ValraViaCreditInfoExtension.ViewModels
{
    public class InfoPanelContentViewModel : ViewModelBase
    {
        /// <summary>
        /// The serviceProvider field is usable here because field initializers run before the
        /// constructor body.
        /// </summary>
        public InfoPanelContentViewModel(IView view)
            : base(view)
        {
            //Solve transaction service and register events
            if (serviceProvider.IsRegistered(typeof(ITransaction)))
            { Transaction = (ITransaction)serviceProvider.GetService(typeof(ITransaction)); }

            if (serviceProvider.IsRegistered(typeof(ITransactionViewModel)))
            { TransactionViewModel = (ITransactionViewModel)serviceProvider.GetService(typeof(ITransactionViewModel)); }

            rmhSqlConnection = new SqlConnection(RHSettingsBase.ConnectionString);

            //Subscribe for events
            Transaction.CustomerEvent_Selected += Transaction_CustomerEvent_Selected;
            Transaction.CustomerEvent_Updated += Transaction_CustomerEvent_Updated;
            Transaction.CustomerEvent_Cleared += Transaction_CustomerEvent_Cleared;
        }

        #region Fields

        private ICustomer customer;
        private ServiceProvider serviceProvider = ServiceProvider.Instance;
        private RelayCommand _showCardCommand;
        private string last4;
        private string cardtype;
        private string expiration;
        private SqlConnection rmhSqlConnection;
        #endregion

        #region Commands
        /// <summary>
        /// Wraps the parameter overload of GetCreditCardInfo; the command parameter is ignored.
        /// </summary>
        public ICommand LoadedCommand
        {
            get
            {
                if (_showCardCommand == null)
                {
                    _showCardCommand = new RelayCommand(GetCreditCardInfo);
                }

                return _showCardCommand;
            }
        }

        #endregion

        #region Properties
        public ICustomer Customer
        {
            get { return customer; }
            set
            {
                // Notifies only when the reference changes, unlike the card properties below,
                // which notify on every set.
                if (customer != value)
                {
                    customer = value;
                    NotifyPropertyChanged("Customer");
                }
            }
        }

        public ITransaction Transaction { get; set; }

        public ITransactionViewModel TransactionViewModel { get; set; }

        public string Last4
        {
            get { return last4; }
            set
            {
                last4 = value;
                NotifyPropertyChanged("Last4");
            }
        }
        public string CardType
        {
            get { return cardtype; }
            set
            {
                cardtype = value;
                NotifyPropertyChanged("CardType");
            }
        }
        public string Expiration
        {
            get { return expiration; }
            set
            {
                expiration = value;
                NotifyPropertyChanged("Expiration");
            }
        }
        #endregion

        #region Methods
        private void GetCreditCardInfo(object parameter)
        {
            // With no customer selected nothing is reloaded, and the previously shown card values
            // remain.
            if (Transaction.IsCustomerSelected)
            {
                Customer = Transaction.Customer;
                UpdateCreditCardInformation();
            }
        }
        private void UpdateCreditCardInformation()
        {
            // A null customer gives an empty card, so all three display properties become null and
            // the panel clears.
            var cardInfo = this.customer != null ? GetCreditCardInfo(this.customer.ID) : new CreditCard();
            CardType = cardInfo.CardType;
            Last4 = cardInfo.Last4;
            Expiration = cardInfo.Expiration;
        }
        /// <summary>
        /// Returns a card with null fields when no row matches or the query fails; as a protected
        /// virtual method, a subclass can supply card data another way.
        /// </summary>
        protected virtual CreditCard GetCreditCardInfo(int customerId)
        {
            var cardInfo = new CreditCard();
            // The customer ID is passed as a parameter, and "top 1" means the loop below reads at
            // most one row.
            string selectSql="select top 1  AccountNumber,CardType, AccountExpiration from ValraViaCardOnFile where CustomerID=@CustomerId";
            try
            {
                if (rmhSqlConnection.State == System.Data.ConnectionState.Closed)
                { rmhSqlConnection.Open(); }
                using (SqlCommand sqlCommand = new SqlCommand(selectSql, rmhSqlConnection))
                {
                    sqlCommand.Parameters.AddWithValue("@CustomerId", customerId);

                    // The reader does not hold the connection open after the method: the finally
                    // block closes the connection.
                    SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
                    while (sqlDataReader.Read())
                    {
                        var cardNumber = sqlDataReader.GetString(0);
                        // For example, "12345678" gives "5678"; values shorter than four
                        // characters leave Last4 null.
                        if (cardNumber.Length >= 4)
                        { cardInfo.Last4 = cardNumber.Substring(cardNumber.Length - 4, 4); }
                        // Enum.GetName returns null for a code with no defined name, such as 9, so
                        // CardType is then null. A NULL column makes GetInt32 or GetString throw,
                        // and the card is returned with only the fields assigned before that.
                        cardInfo.CardType = Enum.GetName(typeof(GallariaCardType), sqlDataReader.GetInt32(1));
                        cardInfo.Expiration = sqlDataReader.GetString(2);
                    }
                }
            }
            catch (Exception ex)
            { ex.Log( "GetCreditCardInfo"); }
            finally
            {
                // Runs on success and on failure, so the shared connection is left closed for the
                // next query.
                if (rmhSqlConnection.State != System.Data.ConnectionState.Closed)
                { rmhSqlConnection.Close(); }
            }
            return cardInfo;
        }

        #endregion

        #region Events
        void Transaction_CustomerEvent_Selected(ICustomer customer, EventArgs e)
        {
            TransactionViewModel.ToggleInfoPanelCommand.Execute("true");
            Customer = customer;
            UpdateCreditCardInformation();
        }

        void Transaction_CustomerEvent_Updated(ICustomer oldCustomer, ICustomer newCustomer, EventArgs e)
        {
            // A null new customer hides the panel and clears the card fields through
            // UpdateCreditCardInformation.
            TransactionViewModel.ToggleInfoPanelCommand.Execute(newCustomer != null ? "true" : "false");
            Customer = newCustomer;
            UpdateCreditCardInformation();
        }
        void Transaction_CustomerEvent_Cleared(EventArgs e)
        {
            // Only hides the panel and drops the customer; the card properties keep their last
            // values until the next refresh.
            TransactionViewModel.ToggleInfoPanelCommand.Execute("false");
            Customer = null;

        }

        #endregion
    }
}//end namespace
