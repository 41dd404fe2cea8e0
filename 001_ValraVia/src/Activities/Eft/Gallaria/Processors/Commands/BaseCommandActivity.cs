using System;
using System.Globalization;
using DSIEMVXLib;
using NLog;
using ValraVia.Activities.Eft.Gallaria.Processors.Helpers;
using ValraVia.Activities.Support;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Responses;
using ValraVia.Activities.Support.DTO.Eft.Helpers;
using ValraVia.Activities.Support.TransferObjects.Eft.Gallaria;
using ValraVia.EPayment.TransactionDataSchema;

namespace ValraVia.Activities.Eft.Gallaria.Processors.Commands
{
    /// <summary>
    /// Base of the payment commands (the MEF contract they export). Execute prepares the pin pad
    /// control and runs the command's PerformPayment; the Perform* methods send a request through
    /// the control and read the reply.
    /// </summary>
    public abstract class BaseCommandActivity : IResultActivity<GallariaResponse>
    {
        /// <summary>The TranType of every prepaid request.</summary>
        protected const string PrePaidTransactionType = "PrePaid";

        protected readonly NLog.Logger logger;

        /// <summary>Set when a void refers to the entry model instead of the EPayment record.</summary>
        protected bool oldVoidFunctionalityUsed;

        /// <summary>How the card was entered on a mobile target.</summary>
        protected string mobileEntryType;

        protected BaseCommandActivity()
        {
            logger = LogManager.GetLogger(GetType().FullName);
        }

        #region Command behaviour

        /// <summary>The pin pad is reset before the command runs.</summary>
        protected virtual bool CommandRequiresPadReset { get { return false; } }

        /// <summary>NetEPay is restarted before the command runs.</summary>
        protected virtual bool ShouldRestartNetEPayProcess { get { return false; } }

        /// <summary>A card chosen from the customer's cards on file may pay.</summary>
        protected virtual bool AllowsCardOnFileInteraction { get { return false; } }

        protected abstract GallariaResponse PerformPayment(string invoiceNumber, CardOnFileSelectionResult cardOnFileSelectionResult);

        #endregion

        #region Properties

        public string InvoiceNumber { get; set; }

        public CardOnFileSelectionResult CardOnFileSelectionResult { get; set; }

        /// <summary>The caller's name for the transaction, written to the log.</summary>
        public string TransactionType { get; set; }

        public decimal Amount { get; set; }

        public string CashierId { get; set; }

        /// <summary>Record number (card token) of a stored card or of the original payment.</summary>
        public string RecordNumber { get; set; }

        public bool RecordNumberRequested { get; set; }

        public string RefNo { get; set; }

        public string LaneId { get; set; }

        public string IdleMessage { get; set; }

        public string IpAddress { get; set; }

        public string EmvCrypt { get; set; }

        /// <summary>Secure device name of the pin pad.</summary>
        public string DeviceInfo { get; set; }

        public string LoggingSessionId { get; set; }

        public bool ShouldUseStoredCard { get; set; }

        public bool ShouldUseMobileReturn { get; set; }

        /// <summary>Payments are recorded through the EPayment facade module.</summary>
        public bool FacadeModuleUsed { get; set; }

        public int NumberOfSecondsBeforePromptingForSignature { get; set; }

        public EmvCardDataSourceType EmvCardDataSourceType { get; set; }

        public MobileReturnType MobileReturnType { get; set; }

        /// <summary>The entry of the original payment (voids, returns, manual requests).</summary>
        public TransactionEntryModel TransactionEntryModel { get; set; }

        public TransactionLogModel TransactionLogModel { get; set; }

        /// <summary>The EPayment record of the original payment, given by the facade module.</summary>
        public EPaymentRecord OriginalEPaymentRecord { get; set; }

        /// <summary>The request XML last sent to the control.</summary>
        public string LastApiTransmitDataSerialized { get; protected set; }

        protected DsiEMVX ClientXProcessor { get; set; }

        #endregion

        /// <summary>
        /// Restarts NetEPay and resets the pad when the command asks for it, sets up the pin pad
        /// control and performs the payment.
        /// </summary>
        public GallariaResponse Execute()
        {
            if (string.IsNullOrEmpty(LoggingSessionId)) LoggingSessionId = Guid.NewGuid().ToString("N");
            if (ShouldRestartNetEPayProcess)
            {
                StartNetEPayProcessActivity.TerminateAllNetEPayProcess();
                new StartNetEPayProcessActivity().Execute();
            }

            if (CommandRequiresPadReset)
            {
                var reset = new PadResetCommandActivity { TransactionType = TransactionType }.Execute();
                logger.Info(String.Format("Pad reset: {0} {1}. [{2}]", reset.CmdStatus, reset.TextResponse, LoggingSessionId));
            }

            ClientXProcessor = new DsiEMVX
            {
                HardwareComPort = Settings.PhysicalDeviceSerialPortNumber,
                HardwareSoftName = Settings.TargetDevice != TargetDevice.Mobile ? "NCOM1" : "/dev/ttySAC6",
                MerchID = ConfigurationHelper.TerminalSerialNumber,
                SecureDeviceName = DeviceInfo,
                TimeoutMilliseconds = 6 * Time.ThirtyThousandMillisecondTimeout
            };

            if (AllowsCardOnFileInteraction && !string.IsNullOrEmpty(CardOnFileSelectionResult?.RecordNumber))
            {
                RecordNumber = CardOnFileSelectionResult.RecordNumber;
                ShouldUseStoredCard = true;
            }

            return PerformPayment(InvoiceNumber, CardOnFileSelectionResult);
        }

        #region Requests

        /// <summary>
        /// The return-by-record-number request for the command's amount, invoice and record.
        /// </summary>
        protected GallariaRequest<CreditReturnByRecordNumberRequest> BuildTransactionRequestStream(string invoiceNumber)
        {
            var request = new CreditReturnByRecordNumberRequest
            {
                InvoiceNumber = invoiceNumber,
                OperatorId = CashierId,
                OperatorIdSpecified = !string.IsNullOrEmpty(CashierId),
                Purchase = Amount.ToString("0.00", CultureInfo.InvariantCulture),
                LaneId = LaneId,
                LaneIdSpecified = !string.IsNullOrEmpty(LaneId),
                RecordNumber = RecordNumber
            };
            return ShouldUseStoredCard
                ? new GallariaRequest<CreditReturnByRecordNumberRequest>(request, new StoredCardRequest(RecordNumber))
                : new GallariaRequest<CreditReturnByRecordNumberRequest>(request);
        }

        protected GallariaResponse PerformClientTransaction<T>(GallariaRequest<T> transactionRequestStream)
        {
            return Send(transactionRequestStream.XMLString);
        }

        /// <summary>
        /// Sends the request for the given amount.
        /// </summary>
        protected GallariaResponse PerformClientTransaction<T>(GallariaRequest<T> transactionRequestStream, string loggingMessage, decimal amount)
        {
            logger.Info(loggingMessage);
            transactionRequestStream.Amount = amount;
            return Send(transactionRequestStream.XMLString);
        }

        /// <summary>
        /// Voids the original prepaid sale named by the entry model.
        /// </summary>
        protected GallariaResponse PerformPrepaidVoidTransaction(string loggingMessage)
        {
            logger.Info(loggingMessage);
            var request = new PrePaidVoidSaleRequest
            {
                TransactionCode = "VoidSale",
                TransactionType = PrePaidTransactionType,
                InvoiceNo = InvoiceNumber,
                OperatorID = CashierId,
                OperatorIDSpecified = !string.IsNullOrEmpty(CashierId),
                RefNo = RefNo,
                LaneId = LaneId,
                TransactionProcessID = new GallariaTransactionProcessData().SetGallariaTransactionProcessId(TransactionEntryModel?.ProcessId),
                AuthorizationCode = TransactionEntryModel?.ApprovalNumber
            };
            return Send(new GallariaRequest<PrePaidVoidSaleRequest>(request).XMLString);
        }

        /// <summary>
        /// Adjusts a stored-card sale to the given amount.
        /// </summary>
        protected GallariaResponse PerformStoredCardAdjustment(GallariaRequest<AdjustByRecordNumberEmvRequest> transactionRequestStream, int secondsBeforePromptingForSignature, decimal amount)
        {
            logger.Info(String.Format("Signature prompt after {0} s. [{1}]", secondsBeforePromptingForSignature, LoggingSessionId));
            return Send(SetAdjustedAmount(transactionRequestStream, amount).XMLString);
        }

        /// <summary>
        /// Adjusts a sale to the given amount, the card read on the pad.
        /// </summary>
        protected GallariaResponse PerformAdjustment(GallariaRequest<AdjustByRecordNumberEmvRequest> transactionRequestStream, string loggingMessage, decimal amount)
        {
            logger.Info(loggingMessage);
            return Send(SetAdjustedAmount(transactionRequestStream, amount).XMLString);
        }

        /// <summary>
        /// An increase is sent as gratuity over the original purchase; a decrease as the new purchase.
        /// </summary>
        private static GallariaRequest<AdjustByRecordNumberEmvRequest> SetAdjustedAmount(GallariaRequest<AdjustByRecordNumberEmvRequest> request, decimal amount)
        {
            var part = request.Transaction.Amount;
            var original = decimal.Parse(part.Purchase, CultureInfo.InvariantCulture);
            if (amount >= original)
            {
                part.Gratuity = (amount - original).ToString("0.00", CultureInfo.InvariantCulture);
                part.GratuitySpecified = true;
            }
            else part.Purchase = amount.ToString("0.00", CultureInfo.InvariantCulture);
            return request;
        }

        /// <summary>
        /// Sends request XML through the control and reads the reply.
        /// </summary>
        private GallariaResponse Send(string requestXml)
        {
            var result = ClientXProcessor.ProcessTransaction(requestXml);
            LastApiTransmitDataSerialized = ClientXProcessor.TransmitData;
            var response = new GallariaResponse(result);
            AppendCardData(response);
            logger.Info(String.Format("{0} {1} {2}. [{3}]", response.IResult, response.CmdStatus, response.TextResponse, LoggingSessionId));
            return response;
        }

        #endregion

        #region Response and entry helpers

        /// <summary>
        /// Adds the masked card number and card type the control reports to the response.
        /// </summary>
        protected void AppendCardData(GallariaResponse response)
        {
            if (response == null || ClientXProcessor == null) return;
            response.AccountNumber = ClientXProcessor.AcctNo;
            response.CardType = ClientXProcessor.CardIin?.CardType;
        }

        /// <summary>
        /// The host asked for a voice authorization: keeps the acquirer reference it refers to.
        /// </summary>
        protected void HandleVoiceAuthorization(string acqRefData, GallariaResponse response, ref ValidVoiceReferralResponse validVoiceReferralResponse)
        {
            logger.Warn(String.Format("Voice authorization requested: {0}. [{1}]", response.TextResponse, LoggingSessionId));
            validVoiceReferralResponse = new ValidVoiceReferralResponse { AcqRefData = acqRefData };
        }

        protected EPaymentRecord GetEpaymentRecord()
        {
            return OriginalEPaymentRecord;
        }

        /// <summary>
        /// Marks the original entry as no longer valid, with the reason.
        /// </summary>
        protected void InvalidateTransactionEntry(string reason)
        {
            if (TransactionEntryModel != null) TransactionEntryModel.InvalidationReason = reason;
            logger.Info(String.Format("Transaction entry invalidated: {0} [{1}]", reason, LoggingSessionId));
        }

        /// <summary>
        /// The process id of the original payment: from the EPayment record under the facade
        /// module when there is one, else from the entry.
        /// </summary>
        protected string LookupOriginalTransactionProcessId()
        {
            var record = FacadeModuleUsed ? GetEpaymentRecord() : null;
            return record != null ? record.UplReferenceNumber : TransactionEntryModel?.ProcessId;
        }

        #endregion
    }
}
