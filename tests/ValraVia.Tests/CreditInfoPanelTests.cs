/*
 * Each test seeds card rows for a fixed customer ID and builds an InfoPanelContentViewModel over a
 * HostView. It then raises customer selection or clearing through the shared Transaction and reads
 * the panel's Last4, CardType and Expiration and the host's IsInfoPanelOpen. The assertions read
 * the same Transaction and TransactionViewModel objects that the constructor registers in the
 * global ServiceProvider. They therefore rely on the panel and the host using those registered
 * instances.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using RetailHero.POS.Core.Shared.BaseClasses;
using RetailHero.POS.Core.Shared.Contracts.Models;
using RetailHero.POS.Core.Shared.Contracts.ViewModels;
using RetailHero.POS.Core.Shared.Host;
using RetailHero.POS.Core.Shared.Services;
using ValraVia.Activities.DataInteraction;
using ValraVia.Activities.Support.DTO.Eft;
using ValraVia.Activities.Support.DTO.Eft.Gallaria;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Ingenico;
using ValraVia.Data.Enums;
using ValraVia.Data.RMS.Repositories;
using ValraViaCreditInfoExtension.Models;
using ValraViaCreditInfoExtension.ViewModels;
using Xunit;

namespace ValraVia.Tests
{
    /// <summary>
    /// Drives the credit-card info panel's view model through the host's transaction events against card
    /// rows in the SQL Server stand-in (connection string in VALRAVIA_SQL_CONNECTION).
    /// </summary>
    public class CreditInfoPanelTests
    {
        /// <summary>
        /// The host's view of the panel; WPF does not run under Mono.
        /// </summary>
        private class HostView : IView
        {
            public object DataContext { get; set; }
        }

        /// <summary>
        /// xUnit builds a new class instance for every test, so each test gets a fresh transaction
        /// and host view model.
        /// </summary>
        private readonly Transaction _transaction = new Transaction();
        private readonly TransactionViewModel _transactionViewModel = new TransactionViewModel();

        public CreditInfoPanelTests()
        {
            // Registration runs on every construction, before any test body, so each test's events
            // reach the objects it asserts on.
            ServiceProvider.Instance.Register(typeof(ITransaction), _transaction);
            ServiceProvider.Instance.Register(typeof(ITransactionViewModel), _transactionViewModel);
        }

        /// <summary>
        /// Replaces the customer's stored cards with the given one (none when accountNumber is "-").
        /// </summary>
        private static Customer CustomerWithCard(int id, string accountNumber, int cardType, string expiration)
        {
            // Deleting first means a rerun, or an earlier test with the same ID, leaves at most
            // the single row inserted next.
            StoreDatabase.Run("delete from ValraViaCardOnFile where CustomerID=@p0", id);
            if (accountNumber != "-")
                StoreDatabase.Run("insert into ValraViaCardOnFile (CustomerID, AccountNumber, CardType, AccountExpiration) values (@p0, @p1, @p2, @p3)",
                    id, (object)accountNumber ?? DBNull.Value, cardType, expiration);
            // Only the ID is set, so the panel has to find the card by customer ID.
            return new Customer { ID = id };
        }

        /// <summary>
        /// A 16-digit Visa number shows last four 1111. The three-digit "123" gives no Last4 but
        /// still a type and expiry. With no row ("-"), everything is null. A null number also
        /// yields all nulls, even though a type and expiry were stored.
        /// </summary>
        [Theory]
        [InlineData("4111111111111111", 2, "12/29", "1111", "Visa", "12/29")]
        [InlineData("123", 4, "01/30", null, "AmericanExpress", "01/30")]
        [InlineData("-", 0, null, null, null, null)]
        [InlineData(null, 2, "12/29", null, null, null)]
        public void SelectedCustomerOpensPanelWithStoredCard(string accountNumber, int cardType, string expiration, string last4, string type, string expected)
        {
            var customer = CustomerWithCard(40401, accountNumber, cardType, expiration);
            // The view model exists before the selection, so it sees the selection event.
            var viewModel = new InfoPanelContentViewModel(new HostView());

            _transaction.SelectCustomer(customer);

            Assert.True(_transactionViewModel.IsInfoPanelOpen);
            Assert.Same(customer, viewModel.Customer);
            Assert.Equal(last4, viewModel.Last4);
            Assert.Equal(type, viewModel.CardType);
            Assert.Equal(expected, viewModel.Expiration);
        }

        [Fact]
        public void ACardStoredByTheLibraryShowsInThePanel()
        {
            CustomerWithCard(40406, "-", 0, null);
            // The card comes from the library's entity-building activity rather than a direct
            // insert.
            var card = new BuildValraViaCardOnFileEntityActivity
            {
                EftRequest = new EftRequest(),
                GallariaResult = new GallariaResult
                {
                    Card = new GallariaCard { CardNumber = "4111XXXXXXXX1234", RefinedCardNumber = "4111111111111234", ExpireDate = "1229" },
                    EmvResult = new GallariaEmvResult { TransactionCode = GallariaTransactionCode.EmvSale, ResponseMessage = new EmvInvoiceInquiryResponse() }
                }
            }.Execute();
            // The built entity is tied to the customer here, before it is saved.
            card.CustomerId = 40406;
            new ValraViaCardOnFileRepository().SaveMany(new[] { card });
            var viewModel = new InfoPanelContentViewModel(new HostView());

            _transaction.SelectCustomer(new Customer { ID = 40406 });

            // No card type was set on the GallariaCard, so "Other" is expected. The expiry shows
            // as "1229", as built, without the slash the seeded rows carry.
            Assert.Equal(new[] { "1234", "Other", "1229" }, new[] { viewModel.Last4, viewModel.CardType, viewModel.Expiration });
        }

        [Fact]
        public void UpdatedCustomerShowsTheNewCustomersCard()
        {
            var viewModel = new InfoPanelContentViewModel(new HostView());
            _transaction.SelectCustomer(CustomerWithCard(40402, "6011000000000004", 5, "03/28"));

            // A second selection without a clear in between must replace the first customer's
            // card.
            _transaction.SelectCustomer(CustomerWithCard(40403, "5500000000000004", 3, "07/27"));

            Assert.True(_transactionViewModel.IsInfoPanelOpen);
            Assert.Equal(new[] { "0004", "Mastercard", "07/27" }, new[] { viewModel.Last4, viewModel.CardType, viewModel.Expiration });
        }

        [Fact]
        public void ClearedCustomerClosesPanel()
        {
            var viewModel = new InfoPanelContentViewModel(new HostView());
            _transaction.SelectCustomer(CustomerWithCard(40404, "4111111111111111", 2, "12/29"));

            // Clearing must both close the panel and drop the customer from the view model.
            _transaction.ClearCustomer();

            Assert.False(_transactionViewModel.IsInfoPanelOpen);
            Assert.Null(viewModel.Customer);
        }

        [Fact]
        public void LoadedCommandShowsCardOfCustomerSelectedBeforeTheView()
        {
            // The customer is selected before the view model exists, so no selection event reaches
            // it.
            _transaction.SelectCustomer(CustomerWithCard(40405, "371449635398431", 4, "09/26"));
            var viewModel = new InfoPanelContentViewModel(new HostView());

            // LoadedCommand alone fills the fields from the already-selected customer; the last
            // four of 371449635398431 is 8431.
            viewModel.LoadedCommand.Execute(null);

            Assert.Equal(new[] { "8431", "AmericanExpress", "09/26" }, new[] { viewModel.Last4, viewModel.CardType, viewModel.Expiration });
        }

        [Fact]
        public void PanelContentShipsBesideTheExtensionAndBindsTheViewModel()
        {
            // The XAML is read from the folder of the extension assembly, so the test fails if the
            // file is not copied there.
            string folder = Path.GetDirectoryName(typeof(InfoPanelContentViewModel).Assembly.Location);
            string xaml = File.ReadAllText(Path.Combine(folder, "CustomCreditInfoPanelContent.xaml"));

            // The regex captures the first word after each "{Binding ", in file order, so the
            // expected array also fixes the order of the bindings.
            var bound = Regex.Matches(xaml, @"\{Binding (\w+)").Cast<Match>().Select(match => match.Groups[1].Value).ToArray();
            Assert.Equal(new[] { "CardType", "Last4", "Expiration", "LoadedCommand" }, bound);
            // Every bound name must exist as a public property, which is what GetProperty(name)
            // finds by default.
            Assert.All(bound, name => Assert.NotNull(typeof(InfoPanelContentViewModel).GetProperty(name)));
        }
    }
}
