/*
 * Exercises the hook activities and their helpers on in-memory transactions. Each test points the
 * activity at what it talks to through process-wide state set just before the call: a local pin
 * pad server or a port for VALRAVIA_PINPAD, a temporary display file for
 * VALRAVIA_CUSTOMER_DISPLAY, a temporary output folder and tender table on Context.Terminal, the
 * shared display queue, or the NLog configuration. Results are then read back from the returned
 * requests, the transaction, the written file or the log. The last tests build
 * GallariaReceiptEntries from type and value pairs and check lookup, update and entry-by-entry
 * comparison.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using IpPinpadStandIn;
using RetailHero.POS.Core.Shared.Host;
using ValraVia.Activities.Hooks;
using ValraVia.Activities.Hooks.Helpers;
using ValraVia.Activities.Support;
using ValraVia.Activities.Support.DTO.Eft;
using ValraVia.Activities.Support.DTO.Hooks.Helpers;
using ValraVia.Activities.Support.Enums.Eft.Gallaria;
using ValraVia.Activities.Support.Models;
using ValraVia.Activities.Support.Models.Eft.Gallaria;
using ValraVia.Activities.Views.Models;
using Xunit;

namespace ValraVia.Tests
{
    /// <summary>
    /// The hooks' helpers over the host stand-in's transaction, the IP pin pad stand-in, the
    /// customer display and the terminal output folder; the receipt entries and the action view model.
    /// </summary>
    public class HookHelperTests
    {
        /// <summary>
        /// Tenders are added in the given order, then the transaction is calculated once, so
        /// TotalDue already reflects them before the activity under test runs.
        /// </summary>
        private static Transaction NewTransaction(decimal total, params TenderEntry[] tenders)
        {
            var transaction = new Transaction { Total = total };
            foreach (var tender in tenders)
                transaction.AddTender(tender);
            transaction.Calculate(RetailHero.POS.Core.Shared.Contracts.Models.CalculationMode.Normal);
            return transaction;
        }

        /// <summary>
        /// Every request targets the GALLARIA processor; only the first test needs a non-zero
        /// Sequence.
        /// </summary>
        private static EftRequest Request(string code, decimal amount, int sequence = 0) =>
            new EftRequest { PaymentProcessor = "GALLARIA", ProcessingCode = code, Amount = amount, Sequence = sequence };

        [Fact]
        public void ProcessRequestSendsThroughThePinpadFromTheActionViewModel()
        {
            // The server is built with 0 and the port it really listens on is read back from Port.
            using (var pinpad = new PinpadServer(0))
            {
                // The activity finds the pin pad through this host:port variable, so it must be
                // set before PerformAction runs.
                Environment.SetEnvironmentVariable("VALRAVIA_PINPAD", "127.0.0.1:" + pinpad.Port);
                var transaction = NewTransaction(10m);
                // A stale error is planted so the test can see that a completed send clears it.
                transaction.Properties[PropertyCodes.ValidationError] = "old error";
                // The list holds the zero-amount request (sequence 2) before the 10.00 one
                // (sequence 1), and the results come back in that list order: the first is
                // declined with "DECLINED|AMOUNT" and the second succeeds.
                var viewModel = new PerformActionViewModel<EftHandlerResult>
                {
                    Action = new ProcessRequestActivity
                    {
                        Transaction = transaction,
                        EftRequests = new LinkedList<EftRequest>(new[] { Request("0", 0m, 2), Request("0", 10m, 1) })
                    }
                };

                // PerformAction runs the wrapped activity and keeps its EftHandlerResult in
                // Result.
                viewModel.PerformAction();

                var requests = viewModel.Result.EftRequests.ToList();
                Assert.True(requests[1].Success);
                Assert.False(requests[0].Success);
                Assert.Equal("DECLINED|AMOUNT", requests[0].Response);
                Assert.Null(transaction.Properties[PropertyCodes.ValidationError]);
            }
        }

        [Fact]
        public void ProcessRequestKeepsTheErrorWhenThePinpadIsUnreachable()
        {
            // The test expects connecting to port 1 on the loopback address to fail, so every
            // request fails and carries the exception text as its Response.
            Environment.SetEnvironmentVariable("VALRAVIA_PINPAD", "127.0.0.1:1");
            var transaction = NewTransaction(10m);
            transaction.Properties[PropertyCodes.ValidationError] = "old error";
            var activity = new ProcessRequestActivity
            {
                Transaction = transaction,
                EftRequests = new LinkedList<EftRequest>(new[] { Request("0", 0m), Request("1", -5m) })
            };

            var result = activity.Execute();

            Assert.All(result.EftRequests, _ => Assert.False(_.Success));
            // Unlike the successful case, a failed send leaves the old validation error in place.
            Assert.NotNull(transaction.Properties[PropertyCodes.ValidationError]);
            Assert.StartsWith("System.Net.Sockets.SocketException", result.EftRequests.First().Response);
        }

        [Fact]
        public void DependentReturnsBecomeVoidsOfTheirTendersAndAreApproved()
        {
            // Tenders of 25, 10 and 10 give the verification something to match. Request "1" for
            // 25 becomes -25 on card 4111. Request "4" for 10 becomes -10 on 5500, the first
            // tender of that value, not 6011. Request "0" is left as it was, and request "1" for 7
            // matches no tender, so it is zeroed but still marked as a dependent void.
            var transaction = NewTransaction(0m,
                new TenderEntry { Value = 25m, EftCardPan = "4111" },
                new TenderEntry { Value = 10m, EftCardPan = "5500" },
                new TenderEntry { Value = 10m, EftCardPan = "6011" });
            var verification = new DependentReturnVerificationActivity
            {
                Transaction = transaction,
                EftRequests = new LinkedList<EftRequest>(new[] { Request("1", 25m), Request("0", 5m), Request("4", 10m), Request("1", 7m) })
            };

            Assert.True(verification.Execute());

            var requests = verification.EftRequests.ToList();
            Assert.Equal(new[] { -25m, 5m, -10m, 0m }, requests.Select(_ => _.Amount));
            Assert.Equal(new[] { "4111", null, "5500", null }, requests.Select(_ => _.CardPan));
            Assert.Equal(new[] { true, false, true, true }, requests.Select(_ => _.DependentVoid));

            using (var pinpad = new PinpadServer(0))
            {
                Environment.SetEnvironmentVariable("VALRAVIA_PINPAD", "127.0.0.1:" + pinpad.Port);
                // The rewritten list is sent as it stands; only the zeroed request is refused,
                // like the zero amount in the first test.
                var sent = new ProcessRequestActivity { Transaction = transaction, EftRequests = verification.EftRequests }.Execute().EftRequests.ToList();
                Assert.Equal(new[] { true, true, true, false }, sent.Select(_ => _.Success));
            }
        }

        [Fact]
        public void ResetClearCancelledTendersKeepsChecksAndChangeAndRecalculates()
        {
            // The terminal's tender table tells the activity which tender types are checks, change
            // or EFT; type 9 is left out of it on purpose.
            Context.Terminal.Tender = new[]
            {
                new TerminalTender { ID = 1, Text = "CASH" },
                new TerminalTender { ID = 2, Text = "CHECK", IsCheck = true },
                new TerminalTender { ID = 3, Text = "CHANGE", IsChange = true },
                new TerminalTender { ID = 4, Text = "VISA", IsEft = true }
            };
            // Cash (1) and VISA (4) are cleared; check, change and the unknown type 9 stay. The
            // amount due becomes 100 - 30 - (-5) - 1 = 74.
            var transaction = NewTransaction(100m,
                new TenderEntry { Value = 20m, TenderType = 1 },
                new TenderEntry { Value = 30m, TenderType = 2 },
                new TenderEntry { Value = 40m, TenderType = 4 },
                new TenderEntry { Value = -5m, TenderType = 3 },
                new TenderEntry { Value = 1m, TenderType = 9 });
            var activity = new ResetClearCancelledTendersActivity { Transaction = transaction };

            activity.Execute();

            Assert.Equal(new int?[] { 2, 3, 9 }, transaction.TenderEntries.Select(_ => _.TenderType));
            Assert.Equal(74m, transaction.TotalDue());

            // Going offline drops every tender, so the full 100 is due again, and running without
            // a transaction throws.
            activity.RequestOffline();
            Assert.Empty(transaction.TenderEntries);
            Assert.Equal(100m, transaction.TotalDue());
            Assert.Throws<Exception>(() => new ResetClearCancelledTendersActivity().Execute());
        }

        [Theory]
        [InlineData(10, 0, false)]
        [InlineData(10, 10, true)]
        [InlineData(0, 0, true)]
        [InlineData(10, 12, true)]
        public void HandleScannedItemTotalsTheSaleOnlyWhenNothingIsDue(int total, int tendered, bool totalled)
        {
            // Totalled exactly when nothing is left due: 10 with nothing tendered stays open,
            // while 10 of 10, 0 of 0 and 12 tendered against 10 all total the sale.
            var transaction = NewTransaction(total, new TenderEntry { Value = tendered });

            new HandleScannedItemActivity { Transaction = transaction }.Execute();

            Assert.Equal(totalled, transaction.IsTotalled);
        }

        /// <summary>
        /// What the action shows on the customer display; null when it shows nothing.
        /// </summary>
        private static string ShownOnDisplay(Action action)
        {
            // A fresh file name for each call keeps text from an earlier call from being read as
            // this one's.
            string display = Path.Combine(Path.GetTempPath(), "display-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("VALRAVIA_CUSTOMER_DISPLAY", display);
            try
            {
                action();
                // No file means the action wrote nothing to the display.
                return File.Exists(display) ? File.ReadAllText(display) : null;
            }
            finally
            {
                // The variable is cleared and the file removed even when the action throws;
                // File.Delete does not fail when the file was never written.
                Environment.SetEnvironmentVariable("VALRAVIA_CUSTOMER_DISPLAY", null);
                File.Delete(display);
            }
        }

        [Theory]
        [InlineData(null)]
        [InlineData("CARD DECLINED")]
        public void DisplayScannedItemKeepsTheCashierShowsTheErrorAndRecalculates(string error)
        {
            // The tender is added after the initial calculation, so only a recalculation by the
            // activity brings the amount due from 50 to 30.
            var transaction = NewTransaction(50m);
            transaction.Properties[PropertyCodes.ValidationError] = error;
            transaction.AddTender(new TenderEntry { Value = 20m });
            Context.Terminal.Cashier = "cashier 1";

            // A null error shows nothing, and a set error is shown as its own text.
            Assert.Equal(error, ShownOnDisplay(() => Assert.True(new DisplayScannedItemActivity { Transaction = transaction }.Execute())));

            Assert.Equal("cashier 1", Context.Terminal.Cashier);
            Assert.True(transaction.CALC);
            Assert.Equal(30m, transaction.TotalDue());
            // With no transaction the activity still returns true.
            Assert.True(new DisplayScannedItemActivity().Execute());
        }

        [Fact]
        public void InitializeLineDisplayShowsTheScanPrompt()
        {
            // The two parts of the prompt are joined by a carriage return.
            Assert.Equal("PLEASE SCAN AN\rITEM TO BEGIN", ShownOnDisplay(() => new InitializeLineDisplayActivity().Execute()));
        }

        [Fact]
        public void QueueScannedItemQueuesTheLineForTheDisplay()
        {
            // The queue is a singleton shared by all tests, so it is emptied first and the count
            // of 1 covers only this line.
            var queue = RefreshHookDataIntermediary.Instance;
            queue.ClearDisplayItem();
            var line = new TransactionEntryDisplay();

            Assert.True(new QueueScannedItemActivity { TransactionEntryDisplayItem = line }.Execute());

            Assert.Equal(1, queue.DisplayQueueCount());
            // The queued item is the same instance that was passed in.
            Assert.Same(line, queue.RemoveDisplayItem());
        }

        /// <summary>
        /// A hook activity whose answer is set directly by the test.
        /// </summary>
        private class Answer : IHookContainerActivity
        {
            public bool Value;
            public bool Execute() => Value;
        }

        [Fact]
        public void CaptureExceptionReturnsTheWrappedAnswerAndLogsWhatItThrows()
        {
            // Log lines are captured in memory; the configuration is reset afterwards so later
            // tests do not log into this target.
            var log = new NLog.Targets.MemoryTarget();
            var logging = new NLog.Config.LoggingConfiguration();
            logging.AddRuleForAllLevels(log);
            NLog.LogManager.Configuration = logging;
            try
            {
                Assert.True(new CaptureExceptionActivity { Activity = new Answer { Value = true } }.Execute());
                // The inner capture has no Activity, so running it raises a
                // NullReferenceException; that exception ends up in the log, and false comes back.
                Assert.False(new CaptureExceptionActivity { Activity = new CaptureExceptionActivity() }.Execute());
                Assert.Contains(log.Logs, _ => _.Contains("NullReferenceException"));
            }
            finally
            {
                NLog.LogManager.Configuration = null;
            }
        }

        [Theory]
        [InlineData("day")]
        [InlineData("split")]
        [InlineData("nonEft")]
        public void SignatureWritersSaveTheRequestsSignatureUnderTheOutputFolder(string writer)
        {
            // The trailing slash matters because the expected day path is built by appending the
            // date straight onto this folder.
            string output = Path.Combine(Path.GetTempPath(), "h5sig-" + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(output);
            Context.Terminal.Path.Output = output;
            // The split and non-EFT writers put their file under a folder named by this key.
            SignatureWriterActivity._TransKey = "T77";
            var signature = new MemoryStream();
            using (var image = new Bitmap(400, 100))
                image.Save(signature, System.Drawing.Imaging.ImageFormat.Png);
            // Only the second request carries a signature image (400 by 100); the first has none.
            var result = new EftHandlerResult { EftRequests = new LinkedList<EftRequest>(new[] { Request("0", 0m), new EftRequest { SignatureBitmap = signature.ToArray() } }) };
            try
            {
                string path = writer == "day" ? new SignatureWriterActivity { InvoiceNumber = "10042", EftHandlerResult = result }.Execute().SignaturePath
                    : writer == "split" ? new SplitSignatureWriterActivity { InvoiceNumber = "10042", EftHandlerResult = result }.Execute().SignaturePath
                    : new NonEftSignatureWriterActivity { InvoiceNumber = "10042", EftHandlerResult = result }.Execute().SignaturePath;

                // The day writer saves under a dated folder as 10042.bmp, and the other two save
                // under Split/T77 as 42.bmp.
                Assert.Equal(writer == "day" ? Path.Combine(output + DateTime.Now.ToString("yyyyMMdd"), "10042.bmp") : Path.Combine(output, "Split", "T77", "42.bmp"), path);
                using (var saved = new Bitmap(path))
                    Assert.Equal(new Size(255, 63), saved.Size);
                // BMP files begin with the bytes "BM", so this shows a bitmap was written even
                // though the input was PNG.
                Assert.Equal("BM", new string(File.ReadAllBytes(path).Take(2).Select(_ => (char)_).ToArray()));
            }
            finally
            {
                Directory.Delete(output, true);
            }
        }

        /// <summary>
        /// ToDictionary throws on a repeated entry type, so each type may be given only once.
        /// </summary>
        private static GallariaReceiptEntries Entries(params (GallariaReceiptEntryType type, string value)[] entries) =>
            new GallariaReceiptEntries { ReceiptEntries = entries.ToDictionary(_ => _.type, _ => _.value) };

        [Fact]
        public void ReceiptEntriesLookUpAndSetOnlyExistingEntries()
        {
            var entries = Entries((GallariaReceiptEntryType.AID, "A0000000031010"), (GallariaReceiptEntryType.Cardholder, ""));

            // SetEntry returns the entries so calls chain. It changes only entries that already
            // exist: Cardholder is set, while TVR is not added.
            entries.SetEntry(GallariaReceiptEntryType.Cardholder, "JANE DOE").SetEntry(GallariaReceiptEntryType.TVR, "0000008000");

            Assert.True(entries.IsNotEmpty());
            Assert.Equal("JANE DOE", entries.GetEntryValue(GallariaReceiptEntryType.Cardholder));
            Assert.False(entries.EntryExists(GallariaReceiptEntryType.TVR));
            // A missing entry reads back as an empty string, not null.
            Assert.Equal("", entries.GetEntryValue(GallariaReceiptEntryType.TVR));
            Assert.False(Entries().IsNotEmpty());
        }

        [Theory]
        [InlineData("1234", "1234", true)]
        [InlineData("1234", "", false)]
        [InlineData("", null, true)]
        [InlineData("1234", "1235", false)]
        public void ReceiptEntriesCompareEntryByEntry(string one, string two, bool equal)
        {
            // The second set either has AccountLastFour or, when two is null, lacks it entirely.
            var first = Entries((GallariaReceiptEntryType.AID, "A1"), (GallariaReceiptEntryType.AccountLastFour, one));
            var second = two == null ? Entries((GallariaReceiptEntryType.AID, "A1")) : Entries((GallariaReceiptEntryType.AID, "A1"), (GallariaReceiptEntryType.AccountLastFour, two));

            // Equals and GetHashCode take both sets as arguments, so first here only serves as the
            // comparer. A missing entry compares equal to an empty one, and the hash codes agree
            // exactly in the equal cases.
            Assert.Equal(equal, first.Equals(first, second));
            Assert.Equal(equal, first.GetHashCode(first) == first.GetHashCode(second));
            Assert.False(first.Equals(first, null));
        }
    }
}
