/*
 * Tests the payment command activities, composed with System.Composition from the commands'
 * namespace, against a pin pad program and a payment program built from C source with gcc unless
 * VALRAVIA_NETEPAY_PATH names one. The static constructor sets the terminal serial number and the
 * program path once, before any test. Tests that start the payment program set netEPayStarted so
 * that Dispose waits for the process to show before terminating every instance. Each command is
 * looked up by its type among freshly composed exports, given an amount, invoice, cashier or
 * record number, and executed; the assertions read the response, the serialized request and the
 * transaction models. Other tests cover the activity and validation factories, cashier
 * notification through a window that records what it shows, and signature capture.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Composition.Hosting;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using ValraVia.Activities.Eft.Gallaria.Processors;
using ValraVia.Activities.Eft.Gallaria.Processors.Commands;
using ValraVia.Activities.Eft.Gallaria.Processors.Helpers;
using ValraVia.Activities.Eft.Requests.Validations;
using ValraVia.Activities.Support;
using ValraVia.Activities.Support.DTO.Eft;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Responses;
using ValraVia.Activities.Support.Enums.Configuration;
using ValraVia.Activities.Support.TransferObjects.Eft.Gallaria;
using ValraVia.Data.Enums;
using Xunit;

namespace ValraVia.Tests
{
    /// <summary>
    /// EFT jobs (001 Activities/Eft) run against the Datacap pin pad stand-in (stubs/Datacap) and
    /// the NETePay stand-in (stubs/NetEPay).
    /// </summary>
    public class EftTests : IDisposable
    {
        static EftTests()
        {
            // A static constructor runs once, before the first test of the class, so every command
            // sees this serial number and the path of the compiled program.
            ConfigurationHelper.TerminalSerialNumber = "EFTTEST";
            Utility.Settings.Provider.Eft.NetePayPath = NetEPayStandIn();
        }

        /// <summary>Set by tests that start NETePay (EBT commands restart it).</summary>
        private bool netEPayStarted;

        /// <summary>
        /// xUnit makes an instance for each test and disposes it afterwards, so this cleanup runs
        /// after every test.
        /// </summary>
        public void Dispose()
        {
            // Mono starts the program asynchronously: wait until it shows before stopping it.
            if (netEPayStarted) NetEPayCount(1);
            // Runs even when the flag is not set, so no program process is left over from any
            // test.
            StartNetEPayProcessActivity.TerminateAllNetEPayProcess();
        }

        /// <summary>The number of NETePay processes, once it is the expected one or after 5 s.</summary>
        private static int NetEPayCount(int expected)
        {
            // Polls up to 50 × 100 ms = 5 s and then returns the real count, so a caller's
            // Assert.Equal shows the number actually found.
            for (var i = 0; i < 50 && Process.GetProcessesByName(EftConfig.NetePayProcessName).Length != expected; i++)
                System.Threading.Thread.Sleep(100);
            return Process.GetProcessesByName(EftConfig.NetePayProcessName).Length;
        }

        /// <summary>The NETePay stand-in: VALRAVIA_NETEPAY_PATH, else built from stubs/NetEPay.</summary>
        private static string NetEPayStandIn([CallerFilePath] string testFile = "")
        {
            var path = Environment.GetEnvironmentVariable("VALRAVIA_NETEPAY_PATH");
            // A path given in the environment is used as is and skips the build.
            if (!string.IsNullOrEmpty(path)) return path;
            // CallerFilePath supplies this source file's path at compile time, so the C source is
            // found two folders up from tests/ValraVia.Tests, under stubs/NetEPay.
            var source = Path.Combine(Path.GetDirectoryName(testFile), "..", "..", "stubs", "NetEPay", "NETePay.c");
            path = Path.Combine(Path.GetTempPath(), "valravia-netepay", "NETePay");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // WaitForExit makes sure gcc has finished writing the binary before its path is
            // returned; gcc's exit code is not read.
            Process.Start("gcc", "-o \"" + path + "\" \"" + source + "\"").WaitForExit();
            return path;
        }

        private static IEnumerable<T> Compose<T>()
        {
            Type[] types;
            // GetTypes throws ReflectionTypeLoadException when some types fail to load; its Types
            // array then holds null in their places, and the filter below drops those.
            try { types = typeof(BaseCommandActivity).Assembly.GetTypes(); }
            catch (System.Reflection.ReflectionTypeLoadException e) { types = e.Types; } // WPF view types do not load under Mono
            var parts = types.Where(t => t != null && t.Namespace == typeof(BaseCommandActivity).Namespace);
            // Only the types in the commands' namespace become parts, and each call builds a new
            // container, so parts not marked shared come back as new instances on every call.
            return new ContainerConfiguration().WithParts(parts).CreateContainer().GetExports<T>();
        }

        /// <summary>
        /// Single throws when there is no export of T or more than one.
        /// </summary>
        private static T Command<T>() where T : BaseCommandActivity => Compose<BaseCommandActivity>().OfType<T>().Single();

        private static decimal Balance(GallariaResponse response) =>
            decimal.Parse(Regex.Match(response.RawDetailData, @"BALANCE (\S+)").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);

        [Fact]
        public void MefComposesEveryCommand()
        {
            // All 13 commands compose, but only three are also exported as
            // IResultActivity<GallariaResponse>; the names are sorted so the comparison does not
            // depend on export order.
            Assert.Equal(13, Compose<BaseCommandActivity>().Count());
            Assert.Equal(new[] { "BatchSummaryCommandActivity", "PadResetCommandActivity", "ParameterDownloadCommandActivity" },
                Compose<IResultActivity<GallariaResponse>>().Select(c => c.GetType().Name).OrderBy(n => n));
        }

        [Theory]
        [InlineData(typeof(FoodstampSaleCommandActivity), "EBTFS")]
        [InlineData(typeof(CashSaleCommandActivity), "EBTCash")]
        [InlineData(typeof(FoodstampReturnCommandActivity), "EBTFS")]
        [InlineData(typeof(FoodstampBalanceCommandActivity), "EBTFS")]
        public void EbtCommandApprovesAndKeepsVoucherAndRecord(Type commandType, string cardType)
        {
            // The match is on the exact type, so a derived command type would not be picked.
            var command = Compose<BaseCommandActivity>().Single(c => c.GetType() == commandType);
            netEPayStarted = true;
            command.Amount = 12.50m;
            command.InvoiceNumber = "INV-EBT";
            // With the facade flag and a log model set, the command keeps the voucher in the log's
            // ReferenceData, which the asserts below check.
            command.FacadeModuleUsed = true;
            command.TransactionLogModel = new TransactionLogModel();

            var response = command.Execute();

            Assert.True(response.IsApproved());
            Assert.Equal(cardType, response.CardType);
            Assert.Contains("EBT", response.TransactionResult.CardType);
            Assert.StartsWith("RN", response.TransactionResult.SequenceNumber);
            Assert.Contains("BALANCE", command.TransactionLogModel.ReferenceData);
            // The full card number must not be kept in the stored reference data.
            Assert.DoesNotContain("6009000000000001", command.TransactionLogModel.ReferenceData);
            // Exactly one program process runs after the command.
            Assert.Equal(1, NetEPayCount(1));
        }

        [Fact]
        public void EbtSaleThatIsNotApprovedThrows()
        {
            var command = Command<FoodstampSaleCommandActivity>();
            netEPayStarted = true;
            // The program declines this amount, and the command turns the decline into an
            // ApplicationException whose message is "Declined".
            command.Amount = 9999;

            Assert.Equal("Declined", Assert.Throws<ApplicationException>(() => command.Execute()).Message);
        }

        [Fact]
        public void PrepaidCardLifecycle()
        {
            // A local generic helper, so setUp receives the concrete command type and can set its
            // own members.
            GallariaResponse Run<T>(string tranCode, decimal amount, Action<T> setUp = null) where T : BaseCommandActivity
            {
                var command = Command<T>();
                command.Amount = amount;
                command.InvoiceNumber = "INV-GIFT";
                command.CashierId = "CASHIER7";
                setUp?.Invoke(command);
                var response = command.Execute();
                // Each command names its own TranCode, and every request carries the cashier.
                Assert.Contains("<TranCode>" + tranCode + "</TranCode>", command.LastApiTransmitDataSerialized);
                Assert.Contains("<TranType>PrePaid</TranType>", command.LastApiTransmitDataSerialized);
                Assert.Contains("<OperatorID>CASHIER7</OperatorID>", command.LastApiTransmitDataSerialized);
                return response;
            }

            // Balances are compared with the first one read, so the test holds whatever the card
            // held before: issue 50 gives start+50, reload 25 gives +75, sale 30 gives +45, return
            // 5 gives +50, and voiding that sale adds the 30 back, giving +80.
            var start = Balance(Run<PrePaidBalanceCommandActivity>("Balance", 0));
            Assert.Equal(start + 50, Balance(Run<PrePaidIssueCommandActivity>("Issue", 50)));
            Assert.Equal(start + 75, Balance(Run<PrePaidReloadCommandActivity>("Reload", 25)));
            var sale = Run<PrePaidSaleCommandActivity>("Sale", 30);
            Assert.Equal(start + 45, Balance(sale));
            // A sale of 1000 more than the starting balance is declined, and the later checks show
            // the balance unchanged.
            Assert.Equal("Declined", Run<PrePaidSaleCommandActivity>("Sale", start + 1000).CmdStatus);
            Assert.Equal(start + 50, Balance(Run<PrePaidReturnCommandActivity>("Return", 5)));
            // The void names the earlier sale by setting its UplTranId as the entry's ProcessId.
            var voided = Run<PrePaidVoidSaleCommandActivity>("VoidSale", 0, c => c.TransactionEntryModel = new TransactionEntryModel { ProcessId = sale.UplTranId });
            Assert.True(voided.IsApproved());
            Assert.Equal(start + 80, Balance(voided));
            Assert.Equal("Invalid RecordNo", Run<PrePaidSaleCommandActivity>("Sale", 1, c => { c.ShouldUseStoredCard = true; c.RecordNumber = "NO-SUCH-RECORD"; }).TextResponse);
        }

        [Theory]
        [InlineData(false, null, "Approved")]
        [InlineData(true, "NO-SUCH-RECORD", "Error")]
        public void AdjustByRecordNumber(bool storedCard, string recordNumber, string status)
        {
            var command = Command<AdjustByRecordNumberEmvCommandActivity>();
            command.Amount = 14;
            command.ShouldUseStoredCard = storedCard;
            command.RecordNumber = recordNumber;

            Assert.Equal(status, command.Execute().CmdStatus);
        }

        [Fact]
        public void IndependentReturnByCardReadAndManualMobileReturn()
        {
            var command = Command<IndependentReturnEmvCommandActivity>();
            command.Amount = 9;
            Assert.True(command.Execute().IsApproved());

            var manual = Command<IndependentReturnEmvCommandActivity>();
            manual.Amount = 9;
            manual.ShouldUseMobileReturn = true;
            manual.MobileReturnType = MobileReturnType.Manual;
            // The postal code on the entry model is sent as the request's Zip element, as the
            // asserts below check.
            manual.TransactionEntryModel = new TransactionEntryModel { ProcessId = "|00|A1", AvsPostalCode = "12345" };
            Assert.True(manual.Execute().IsApproved());
            Assert.Contains("<EntryMode>ManualEntry</EntryMode>", manual.LastApiTransmitDataSerialized);
            Assert.Contains("<Zip>12345</Zip>", manual.LastApiTransmitDataSerialized);
            Assert.NotNull(manual.TransactionEntryModel.InvalidationReason);
        }

        [Fact]
        public void ReturnByRecordNumberUsesTheStoredCard()
        {
            var sale = Command<FoodstampSaleCommandActivity>();
            netEPayStarted = true;
            sale.Amount = 3;
            sale.FacadeModuleUsed = true;
            // The sale's sequence number, which the EBT test shows starts with "RN", serves as the
            // record number of the return.
            var record = sale.Execute().TransactionResult.SequenceNumber;

            var giveBack = Command<ReturnByRecordNumberCommandActivity>();
            giveBack.Amount = 3;
            giveBack.RecordNumber = record;
            var response = giveBack.Execute();
            Assert.True(response.IsApproved());
            Assert.Equal("EBTFS", response.CardType);
        }

        [Fact]
        public void BatchSummaryRebuildsTheReceipt()
        {
            // An adjust without a stored card is approved, so the batch holds at least one item
            // when the summary runs.
            var sale = Command<AdjustByRecordNumberEmvCommandActivity>();
            sale.Amount = 2;
            sale.Execute();

            var summary = Compose<IResultActivity<GallariaResponse>>().OfType<BatchSummaryCommandActivity>().Single().Execute();

            Assert.Equal("Approved", summary.CmdStatus);
            Assert.Matches(@"BATCHITEMCOUNT [1-9]", summary.RawDetailData);
            Assert.Contains("PROCESS ID: " + summary.UplTranId, summary.RawDetailData);
        }

        [Theory]
        [InlineData(TargetDevice.Workstation, TargetDeviceType.SmartPOS, TargetDeviceSecureModel.SureSwipe, 1)]
        [InlineData(TargetDevice.Workstation, TargetDeviceType.Unknown, TargetDeviceSecureModel.MX915, 0)]
        [InlineData(TargetDevice.Mobile, TargetDeviceType.SmartPOS, TargetDeviceSecureModel.SureSwipe, 0)]
        [InlineData(TargetDevice.Mobile, TargetDeviceType.Smartpad, TargetDeviceSecureModel.SureSwipe, 2)]
        public void PadResetSuspendsThePad(TargetDevice target, TargetDeviceType type, TargetDeviceSecureModel pinPad, int scannerModel)
        {
            // Settings are static and shared by all tests, so finally restores the target device
            // and its type even when an assert fails.
            Settings.TargetDevice = target;
            Settings.TargetDeviceType = type;
            Settings.PinPadDeviceType = pinPad;
            try
            {
                var reset = Compose<IResultActivity<GallariaResponse>>().OfType<PadResetCommandActivity>().Single();
                Assert.Equal("Success", reset.Execute().CmdStatus);
                // The mobile target uses a device path for the port, while the workstation uses a
                // name.
                Assert.Equal(target == TargetDevice.Mobile ? "/dev/ttySAC6" : "NCOM1", reset.GallariaEmvProcessor.HardwareSoftName);
                // From the cases: Workstation with SmartPOS gives scanner model 1, Mobile with
                // Smartpad gives 2, and the other two combinations give 0.
                Assert.Equal(scannerModel, reset.GallariaEmvProcessor.ScannerModel);
            }
            finally
            {
                Settings.TargetDevice = TargetDevice.Workstation;
                Settings.TargetDeviceType = TargetDeviceType.Unknown;
            }
        }

        [Fact]
        public void ParameterDownloadRetriesADeclineAndBuildsItsAlert()
        {
            // A VX805 gets no connection argument first, which the pad declines; the retry sends it.
            var download = Compose<IResultActivity<GallariaResponse>>().OfType<ParameterDownloadCommandActivity>().Single();
            download.SecureDeviceTerminalType = TerminalType.Verifone_VX805;

            Assert.Equal("Success", download.Execute().CmdStatus);
            // "8" is the connection argument the retry sent after the first, argument-free attempt
            // was declined.
            Assert.Equal("8", download.GallariaEmvProcessor.ArgAsString);
            var alert = download.BuildAlert();
            Assert.Equal("Pin Pad Updated", alert.MessageHeader);
            // The alert shows only its primary button.
            Assert.True(alert.ShowPrimaryButton && !alert.ShowSecondaryButton);
        }

        [Theory]
        [InlineData(PaymentType.CreditCard, "GallariaMartialCapturTransaction")]
        [InlineData(PaymentType.DebitCard, "GallariaMartialDebitCapturTransaction")]
        [InlineData(PaymentType.GiftCard, "GallariaGiftActiveTransaction")]
        [InlineData(PaymentType.WarrantyEnrollment, "GallariaTransWrntyCapturTransaction")]
        [InlineData(PaymentType.WarrantyRefund, "GallariaMartialWarrantyRefundCapturTransaction")]
        [InlineData(PaymentType.Refund, "GallariaTransRefundTransaction")]
        [InlineData(PaymentType.LevelTwoThree, "GallariaTransLvlTwThrtdTransaction")]
        [InlineData(PaymentType.CancelLastTransaction, "GallariaTransCancelLTransaction")]
        [InlineData(PaymentType.QueryTransaction, "GallariaMartialQueryStatusTransaction")]
        public void GallariaActivityFactoryCreatesTheTransactionOfThePaymentType(PaymentType paymentType, string typeName)
        {
            // A sale and a prepaid issue run before the factory call; the sale's record number is
            // given to every case, and only the cancel case acts on it.
            var sale = new ValraVia.Activities.Eft.Gallaria.Processors.TransactionCapture.GallariaMartialCapturTransaction(new EftRequest { Amount = 4 }).Execute();
            var issue = Command<PrePaidIssueCommandActivity>();
            issue.Amount = 4;
            issue.Execute();

            var activity = GallariaActivityFactory.Create(new EftRequest { PaymentType = paymentType, Amount = 4 });

            Assert.Equal(typeName, activity.GetType().Name);
            // Cancel last transaction voids the sale above by its record number.
            ((BaseCommandActivity)activity).RecordNumber = sale.RecordNumber;
            var response = ((IGallariaEmvActivity)activity).Execute();
            Assert.True(response.IsApproved(), response.TextResponse);
        }

        [Fact]
        public void GallariaActivityFactoryRejectsAnUnmappedPaymentType()
        {
            // A payment type the factory does not map fails with KeyNotFoundException rather than
            // returning null.
            Assert.Throws<KeyNotFoundException>(() => GallariaActivityFactory.Create(new EftRequest { PaymentType = PaymentType.Sale }));
        }

        [Theory]
        [InlineData(PaymentType.Cash, null)]
        [InlineData(PaymentType.Cheque, null)]
        [InlineData(PaymentType.GiftRedeem, null)]
        [InlineData(PaymentType.Credit, "SaleValidationActivity")]
        [InlineData(PaymentType.Debit, "SaleValidationActivity")]
        [InlineData(PaymentType.DependentReturn, "DependentReturnValidationActivity")]
        [InlineData(PaymentType.IndependentReturn, "IndependentReturnValidationActivity")]
        [InlineData(PaymentType.Void, "VoidValidationActivity")]
        [InlineData(PaymentType.Null, "DefaultValidationActivity")]
        public void EftValidationActivityFactoryPicksTheValidator(PaymentType paymentType, string typeName)
        {
            // Cash, Cheque and GiftRedeem get no validator, so the null-conditional gives a null
            // type name.
            var validator = EftValidationActivityFactory.Create(paymentType, new EftRequestValidation { EftRequest = new EftRequest() });

            Assert.Equal(typeName, validator?.GetType().Name);
        }

        /// <summary>
        /// Records each dialog as its kind and header, with the body added for OK/Cancel, and
        /// returns Answer to the caller.
        /// </summary>
        private class StandInWindow : IMessageViewWindow
        {
            /// <summary>
            /// A null answer, like a dismissed dialog, leaves the receipt unconfirmed.
            /// </summary>
            public bool? Answer;
            public List<string> Shown = new List<string>();

            public bool? ShowMessageViewWithYesNo(Message body, Message header) { Shown.Add("YesNo:" + header.Text); return Answer; }

            public bool? ShowMessageViewWithOkCancel(Message body, Message header) { Shown.Add("OkCancel:" + header.Text + ":" + body.Text); return Answer; }

            public void ShowMessageViewWithOk(string header, string message) { Shown.Add("Ok:" + header); }
        }

        [Theory]
        [InlineData(true, true)]
        [InlineData(false, false)]
        [InlineData(null, false)]
        public void NotifyCashierAsksToConfirmAChipGiftApproval(bool? answer, bool confirmed)
        {
            // The chip credit sale goes through the factory, whose response carries the approval
            // code that the dialog shows.
            var chipSale = GallariaActivityFactory.Create(new EftRequest { PaymentType = PaymentType.CreditCard, Amount = 6 });
            var response = ((IGallariaEmvActivity)chipSale).Execute();
            var window = new StandInWindow { Answer = answer };
            var request = new EftRequest { InputConfig = new InputConfig { View = new InputView { AssociatedWindow = window } } };

            new NotifyCashierOfGiftCardApprovalActivity { EftRequest = request, TransactionResponseStream = response }.Execute();

            // Exactly one dialog appears: an OK/Cancel on the request's window, with the approval
            // code in its body.
            Assert.Equal("OkCancel:Gift Card Approval:Approval Code: " + response.ApprovalCode, window.Shown.Single());
            // The receipt counts as confirmed only when the answer is true.
            Assert.Equal(confirmed, response.IsReceiptConfirmed);
        }

        [Fact]
        public void NotifyCashierOnlyAnnouncesASwipedGiftApproval()
        {
            var issue = Command<PrePaidIssueCommandActivity>();
            issue.Amount = 10;
            var host = new StandInWindow();
            // The swiped path shows its notice through Utility.PowerEngine, not through the
            // request's window, so the recording window is placed there.
            Utility.PowerEngine = host;

            new NotifyCashierOfGiftCardApprovalActivity { EftRequest = new EftRequest(), TransactionResponseStream = issue.Execute() }.Execute();

            Assert.Equal("Ok:Gift Card Approval", host.Shown.Single());
        }

        [Fact]
        public void SignatureCaptureMakesAPngOfTheStrokes()
        {
            var type = typeof(BaseCommandActivity).Assembly.GetType("ValraVia.Activities.Eft.Gallaria.Processors.Helpers.SignatureCaptureActivity");
            var activity = Activator.CreateInstance(type, true);
            // The first pair gives the frame, 200 × 80, and each later colon-separated group is
            // one stroke given as x,y pairs.
            type.GetProperty("SignatureCoordinates").SetValue(activity, "200,80:10,10,40,60,90,20:100,70,150,30");

            var png = (byte[])type.GetMethod("Execute").Invoke(activity, null);

            using (var image = new System.Drawing.Bitmap(new MemoryStream(png)))
            {
                Assert.Equal(System.Drawing.Imaging.ImageFormat.Png.Guid, image.RawFormat.Guid);
                // The frame size sets the image; the strokes are black on white, here along 100,70-150,30.
                Assert.Equal(new System.Drawing.Size(201, 81), image.Size);
                // The segment from (100,70) to (150,30) drops 4 in y for every 5 in x, so x 105
                // expects y 66 and x 145 expects y 34; a red value below 128 means the pixel is
                // dark.
                foreach (var x in new[] { 105, 115, 125, 135, 145 })
                    Assert.True(image.GetPixel(x, 70 - (x - 100) * 4 / 5).R < 128, "stroke at x " + x);
                // (180,5) is far from every stroke, so it stays pure white.
                Assert.Equal(255, image.GetPixel(180, 5).R);
            }
        }

        [Fact]
        public void StartNetEPayStartsTheProgramAndTerminateAllStopsIt()
        {
            // Stops every program process first, so the count starts from zero whatever earlier
            // tests left running.
            StartNetEPayProcessActivity.TerminateAllNetEPayProcess();
            new StartNetEPayProcessActivity().Execute();
            Assert.Equal(1, NetEPayCount(1));

            StartNetEPayProcessActivity.TerminateAllNetEPayProcess();
            // The check comes straight after the terminate call, with no polling.
            Assert.Empty(Process.GetProcessesByName(EftConfig.NetePayProcessName));
        }
    }
}
