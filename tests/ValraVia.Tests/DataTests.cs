/*
 * Exercises the data layer's activities and repositories. This covers building card-on-file
 * entities, saving several cards at once, finding a payment by last four, upserting tip
 * adjustments, confirmation text, offline console counters, tender card types, batch and
 * configuration rows, and the SQLite offline store. SQL tests delete their fixed keys before
 * inserting, so they can rerun. The offline test changes the static
 * OfflineModeRepository.DatabasePath and restores it in a finally block; the shared collection
 * keeps tests that also set it from running at the same time.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using RetailHero.POS.Core.Shared.Contracts.Models;
using HostTransaction = RetailHero.POS.Core.Shared.Host.Transaction;
using ValraVia.Activities.Configuration;
using ValraVia.Activities.DataInteraction;
using ValraVia.Activities.Eft.OfflineMode.Helpers;
using ValraVia.Activities.Eft.OfflineMode.Offline.Processors;
using ValraVia.Activities.Eft.OfflineMode.Offline.Processors.Actions;
using ValraVia.Activities.Support.DTO.Configuration;
using ValraVia.Activities.Support.DTO.Eft;
using ValraVia.Activities.Support.DTO.Eft.Gallaria;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Ingenico;
using ValraVia.Activities.Views.Models;
using ValraVia.Data.Enums;
using ValraVia.Data.Offline.Models;
using ValraVia.Data.Offline.Repositories;
using ValraVia.Data.RMS.Models;
using ValraVia.Data.RMS.Repositories;
using Xunit;

namespace ValraVia.Tests
{
    /// <summary>
    /// The data layer's jobs against the SQL Server stand-in (VALRAVIA_SQL_CONNECTION) and a local
    /// SQLite offline store. Each test writes the rows it needs under keys of its own.
    /// Shares a collection with ConfigurationTests, as both set the offline store's path.
    /// </summary>
    [Collection("Offline store")]
    public class DataTests
    {
        /// <summary>
        /// EmvSale, EmvReturn and EmvVoidSale map to their own request types, while Adjust is
        /// expected to fall back to Sale.
        /// </summary>
        [Theory]
        [InlineData(GallariaTransactionCode.EmvSale, RequestType.Sale)]
        [InlineData(GallariaTransactionCode.EmvReturn, RequestType.Return)]
        [InlineData(GallariaTransactionCode.EmvVoidSale, RequestType.VoidSale)]
        [InlineData(GallariaTransactionCode.Adjust, RequestType.Sale)]
        public void BuildsTheCardOnFileEntityFromTheEftResult(GallariaTransactionCode code, RequestType expected)
        {
            var activity = new BuildValraViaCardOnFileEntityActivity
            {
                EftRequest = new EftRequest { AccountName = "PAT DOE", ApprovalCode = "A1", SignatureBitmap = new byte[] { 1 } },
                GallariaResult = new GallariaResult
                {
                    MerchantId = "4455",
                    Frequency = GallariaFrequency.NotDefined,
                    Card = new GallariaCard { Type = GallariaCardType.NotDefined, CardNumber = "4111XXXXXXXX1234", RefinedCardNumber = "4111111111111234", ExpireDate = "1229" },
                    EmvResult = new GallariaEmvResult { TransactionCode = code, ResponseMessage = new EmvInvoiceInquiryResponse { RecordNumber = "R9", CardId = "C7" } }
                }
            };

            // The expectations below show the mapping. MerchantId "4455" becomes the integer 4455,
            // a NotDefined card type becomes Other, and NotDefined frequency becomes OneTime.
            // RecordNumber goes to CardReference and CardId to ReferenceId.
            var entity = activity.Execute();

            Assert.Equal((int)expected, entity.TransactionType);
            Assert.Equal(4455, entity.MerchantId);
            Assert.Equal((int)GallariaCardType.Other, entity.CardType);
            Assert.Equal("PAT DOE", entity.Cardholder);
            Assert.Equal("A1", entity.ApprovalCode);
            Assert.Equal("R9", entity.CardReference);
            Assert.Equal("C7", entity.ReferenceId);
            Assert.Equal((int)GallariaFrequency.OneTime, entity.Frequency);
            // EndsWith checks only the suffix, so either the masked or the full number satisfies
            // it.
            Assert.EndsWith("1234", entity.AccountLastFour);
            // Every row carries a signature bitmap, yet SignatureValid is expected false only for
            // Adjust.
            Assert.Equal(code != GallariaTransactionCode.Adjust, entity.SignatureValid);
        }

        [Fact]
        public void NewCardsSavedTogetherTakeTheirOwnIdsAndOnlyTheActiveOnesAreListed()
        {
            StoreDatabase.Run("DELETE FROM ValraViaCardOnFile WHERE CustomerID IN (9101, 9102)");
            // Customer 9101 gets three cards, two of them active; 9102 gets one, which must not
            // appear in 9101's list.
            var saved = new[] { (9101, "1111", true), (9101, "2222", false), (9101, "3333", true), (9102, "4444", true) }
                .Select(c => new ValraViaCardOnFileEntity { CustomerId = c.Item1, CardType = 1, AccountLastFour = c.Item2, Active = c.Item3 }).ToArray();
            var repository = new ValraViaCardOnFileRepository();

            repository.SaveMany(saved);

            // Four distinct positive Ids after one SaveMany show that the repository writes each
            // row's new key back onto its entity.
            Assert.Equal(4, saved.Select(c => c.Id).Where(id => id > 0).Distinct().Count());
            var cards = new CurrentCardOnFileEntriesActivity { CustomerId = 9101, ValraViaCardOnFileRepository = repository }.Execute();
            // Only the active cards of 9101 are listed, in insertion order, so the inactive 2222
            // and customer 9102's card are left out.
            Assert.Equal(new[] { "1111", "3333" }, cards.Select(c => c.AccountLastFour));
        }

        [Theory]
        [InlineData("2222", 2)]
        [InlineData("1111", 1)]
        [InlineData("9999", 0)]
        public void FindsThePaymentOfTheTransactionByItsLastFour(string lastFour, int expectedEntry)
        {
            // Payments are deleted before tender entries, their reverse insertion order.
            StoreDatabase.Run("DELETE FROM ValraViaPayment WHERE TransactionNumber = 9201");
            StoreDatabase.Run("DELETE FROM TenderEntry WHERE TransactionNumber = 9201");
            // The array has three slots so entries 1 and 2 index directly; slot 0 stays unused.
            var ids = new int[3];
            for (var i = 1; i <= 2; i++)
            {
                StoreDatabase.Run("INSERT INTO TenderEntry (TransactionNumber, TenderID, Amount) VALUES (9201, 1, 10)");
                // The last tender entry of the transaction is taken as the one just inserted. The
                // payment row then reuses its ID.
                ids[i] = new TenderEntryRepository().GetTenderEntriesByTransactionNumber(9201).Last().Id;
                StoreDatabase.Run("INSERT INTO ValraViaPayment (ID, TransactionNumber, AccountLastFour) VALUES (@p0, 9201, @p1)", ids[i], i == 1 ? "1111" : "2222");
            }

            var payment = new PaymentAdjustmentTransactionQueryActivity
            {
                TransactionNumber = 9201,
                AccountLastFour = lastFour,
                TenderEntryRepository = new TenderEntryRepository(),
                ValraViaPaymentRepository = new ValraViaPaymentRepository()
            }.Execute();

            // Zero marks the unmatched "9999" case, where no payment is found; otherwise the
            // payment ID equals the tender entry with that last four.
            Assert.Equal(expectedEntry == 0 ? (int?)null : ids[expectedEntry], payment?.Id);
        }

        [Fact]
        public void TheAdjustmentUpdateStoresTheLatestTipOfTheTransactionLinkedToItsPayment()
        {
            StoreDatabase.Run("DELETE FROM ValraViaPaymentAdjustment WHERE TransactionNumber = 9301");
            StoreDatabase.Run("DELETE FROM ValraViaPayment WHERE TransactionNumber = 9301");
            // Two payments share transaction 9301, and only payment 9301 ends in 1234, so the link
            // below has to choose by last four.
            StoreDatabase.Run("INSERT INTO ValraViaPayment (ID, TransactionNumber, AccountLastFour) VALUES (9300, 9301, '9999'), (9301, 9301, '1234')");
            var repository = new ValraViaPaymentAdjustmentRepository();
            // Two passes with tips 2.50 then 3.75 check that a repeated update overwrites the one
            // row instead of adding another.
            foreach (var tip in new[] { "2.50", "3.75" })
            {
                // The steps of PaymentAdjustmentView.OnProcessClick.
                var adjustment = repository.QueryValraViaPaymentAdjustment();
                adjustment.TransactionNumber = Convert.ToInt64("9301");
                adjustment.AccountLastFour = "1234";
                // InvariantCulture parses "2.50" with a dot whatever the machine's culture.
                adjustment.TipAmount = Convert.ToDecimal(tip, CultureInfo.InvariantCulture);
                repository.UpdateValraViaPaymentAdjustment(adjustment);
            }

            var rows = repository.All().Where(a => a.TransactionNumber == 9301).ToList();
            Assert.Single(rows);
            // The adjustment must link to payment 9301, not 9300, and keep the last tip, 3.75.
            Assert.Equal(new object[] { 3.75m, "1234", 9301, 9301 }, new object[] { rows[0].TipAmount, rows[0].AccountLastFour, rows[0].ValraViaPaymentId, rows[0].TransactionEntryId });
        }

        [Fact]
        public void TheConfirmationShowsBothAmountsAsCurrency()
        {
            var culture = CultureInfo.CurrentCulture;
            // CurrentCulture is set to en-US so the dollar format is fixed. The finally block
            // restores it because it affects everything else on the thread.
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            try
            {
                var model = new PaymentAdjustmentConfirmationViewModel { OriginalSaleAmount = 12.5m, AdjustedSaleAmount = 15m };
                Assert.Equal("$12.50", model.OriginalSaleAmountText);
                Assert.Equal("$15.00", model.AdjustedSaleAmountText);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        /// <summary>
        /// Three "8" statuses give three successes. Adding "d" and a blank gives one of each, with
        /// Processing true. "8" and "d" alone make CanRetry true. "dd" counts as neither, so
        /// statuses are compared whole.
        /// </summary>
        [Theory]
        [InlineData(new[] { "8", "8", "8" }, 3, 0, false, false)]
        [InlineData(new[] { "8", "d", " " }, 1, 1, true, false)]
        [InlineData(new[] { "8", "d" }, 1, 1, false, true)]
        [InlineData(new[] { "8", "dd" }, 1, 0, false, false)]
        public void TheOfflineConsoleCountsSuccessesAndFailures(string[] statuses, int successes, int failures, bool processing, bool retry)
        {
            var model = new OfflineModeProcessingViewModel
            {
                OfflineModeEntries = statuses.Select(s => new OfflineModeDisplayEntry { ProcessingStatus = s }).ToArray()
            };

            Assert.Equal(new object[] { successes, failures, processing, retry },
                         new object[] { model.SuccessfulCount, model.FailureCount, model.Processing, model.CanRetry });
        }

        /// <summary>
        /// TenderType returns the line itself, so GallariaCardTypeId on the line is the tender
        /// type's card type ID the activity reads.
        /// </summary>
        private class Line : ILineItem, ITenderType
        {
            public int Id { get; set; }
            public object TenderInformation { get; set; }
            public ITenderType TenderType { get { return this; } }
            public int GallariaCardTypeId { get; set; }
        }

        [Fact]
        public void UpdatesTheCardTypeOnlyOnTenderLinesWithoutOne()
        {
            // The first line has no tender information, the second already has card type ID 5, and
            // the third has a default entity.
            var kept = new ValraViaTenderInformation { GallariaCardTypeEntity = new GallariaCardTypeEntity { GallariaCardTypeEntityId = 5 } };
            var unset = new ValraViaTenderInformation { GallariaCardTypeEntity = new GallariaCardTypeEntity() };
            var transaction = new HostTransaction();
            transaction.LineItems.Add(new Line { Id = 1 });
            transaction.LineItems.Add(new Line { Id = 2, TenderInformation = kept, GallariaCardTypeId = 1 });
            transaction.LineItems.Add(new Line { Id = 3, TenderInformation = unset, GallariaCardTypeId = 1 });

            new UpdateRMSTenderCardTypeActivity { Transaction = transaction, ValraViaTenderEntryRepository = new TenderEntryRepository() }.Execute();

            // After the update, the line without tender information stays null and the existing 5
            // is kept; only the unset entity gets Debit.
            Assert.Null(transaction.LineItems[0].TenderInformation);
            Assert.Equal(5, kept.GallariaCardTypeEntity.GallariaCardTypeEntityId);
            Assert.Equal((int)GallariaCardType.Debit, unset.GallariaCardTypeEntity.GallariaCardTypeEntityId);
        }

        [Fact]
        public void BatchAndConfigurationRowsGoThroughTheirRepositories()
        {
            var batches = new BatchRepository();
            // The delete runs first so repeated runs start without batch 9401.
            batches.DeleteMany(new[] { new BatchEntity { BatchNumber = 9401 } });
            batches.SaveMany(new[] { new BatchEntity { BatchNumber = 9401, Sales = 10m, SalesPlusTax = 10.8m, TotalTendered = 11m } });
            // Saving the same batch number again must overwrite. Get returns the second values,
            // All holds exactly one 9401, and RecordId converts to 9401.
            batches.SaveMany(new[] { new BatchEntity { BatchNumber = 9401, Sales = 20m, SalesPlusTax = 21.6m, TotalTendered = 22m } });
            var batch = batches.Get(new BatchEntity { BatchNumber = 9401 });
            Assert.Equal(new object[] { 9401, 20m, 21.6m, 22m, 9401 }, new object[] { batch.BatchNumber, batch.Sales, batch.SalesPlusTax, batch.TotalTendered, Convert.ToInt32(batch.RecordId) });
            Assert.Single(batches.All(), b => b.BatchNumber == 9401);

            var configurations = new ConfigurationRepository();
            configurations.SaveMany(new[] { new ConfigurationEntity { Id = 9402, StoreId = 3, StoreName = "Main St", OptionsTwo = 7 } });
            var configuration = configurations.Get(new ConfigurationEntity { Id = 9402 });
            Assert.Equal("Main St", configuration.StoreName);
            Assert.Equal(7, configuration.OptionsTwo);
            // Deleting the read-back configuration must leave Exists false for it.
            configurations.DeleteMany(new[] { configuration });
            Assert.False(configurations.Exists(configuration));
        }

        [Fact]
        public void TheOfflineStoreKeepsCountsListsAndResetsItsEntries()
        {
            // A fresh file name per run keeps SQLite files from different runs apart.
            var path = Path.Combine(Path.GetTempPath(), "valravia-offline-" + Guid.NewGuid().ToString("N") + ".db3");
            // The static default path is saved so the finally block can put it back.
            var defaultPath = OfflineModeRepository.DatabasePath;
            try
            {
                var repository = new OfflineModeRepository(path);
                foreach (var status in new[] { OfflineModeProcessingStatus.Pending, OfflineModeProcessingStatus.Error, OfflineModeProcessingStatus.Processed })
                {
                    var stored = repository.Insert(new OfflineModeEntity { InvoiceNumber = "INV-" + status, ValraViaPaymentEntityId = 40 + (int)status, Status = status });
                    Assert.True(stored.Id > 0);
                }

                // Pending and Error count as unprocessed; Processed does not, giving two.
                Assert.Equal(2, repository.CountUnProcessed());
                Assert.Equal(OfflineModeProcessingStatus.Error, repository.ByInvoiceNumber("INV-Error").Status);
                Assert.True(repository.ExistsForValraViaPaymentEntityId(42));
                Assert.Equal(2, new OfflineModeEntryCountActivity { OfflineModeRepository = repository }.Execute());

                // The processing console lists the entries and counts a newly sent one.
                var console = new OfflineModeProcessingViewModel { OfflineModeEntries = new ConvertOfflineModeEntriesForDisplayActivity { OfflineModeRepository = repository }.Execute() };
                // Display statuses follow insertion order: Pending shows blank, Error "d" and
                // Processed "8".
                Assert.Equal(new[] { "", "d", "8" }, console.OfflineModeEntries.Select(e => e.ProcessingStatus));
                console.UpdateEntryProcessingStatus("INV-Pending", true);
                // Marking INV-Pending as sent changes the console's counts to two successes and
                // one failure.
                Assert.Equal(new[] { 2, 1 }, new[] { console.SuccessfulCount, console.FailureCount });

                // The static path is pointed at the test file so that factory-built activities and
                // the static methods use it.
                OfflineModeRepository.DatabasePath = path;
                var request = new EftRequest { PaymentType = PaymentType.Void };
                // The factory chooses the activity by payment type. The Void activity carries the
                // same request and has its repository already set.
                var recall = Assert.IsType<VoidActivity>(OfflineModeActivityFactory.Create(request));
                Assert.Same(request, recall.EftRequest);
                Assert.NotNull(recall.OfflineModeRepository);
                Assert.IsType<DependentReturnActivity>(OfflineModeActivityFactory.Create(new EftRequest { PaymentType = PaymentType.DependentReturn }));
                Assert.IsType<CreateEntryActivity>(OfflineModeActivityFactory.Create(new EftRequest { PaymentType = PaymentType.Sale }));

                OfflineModeRepository.ResendFailedTransactions();
                // Two Pending entries afterwards, the original and the resent Error one, show that
                // the console update changed only its display list, not the store.
                Assert.Equal(2, repository.CountByStatus(OfflineModeProcessingStatus.Pending));
                Assert.Equal(2, OfflineModeRepository.GetUnprocessedTransactionCount());

                repository.ClearProcessedRecords();
                // Clearing removes the Processed entry, leaving the two Pending ones.
                Assert.Equal(2, repository.Count());
                Assert.All(repository.All(), e => Assert.Equal(OfflineModeProcessingStatus.Pending, e.Status));
            }
            finally
            {
                // The path is restored before the file is deleted, so the static path no longer
                // names a removed file.
                OfflineModeRepository.DatabasePath = defaultPath;
                File.Delete(path);
            }
        }
    }
}
