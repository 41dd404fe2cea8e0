/*
 * Runs an EMV adjustment against an earlier transaction. PerformPayment chooses between two
 * requests. The stored-card request pairs the adjustment with a StoredCardRequest built from
 * RecordNumber. The plain request is an adjustment only. Both carry OriginalPurchaseAmount, while
 * the inherited Amount is passed separately to the helper that sends the request.
 */
using System;
using System.Composition;
using System.Diagnostics.CodeAnalysis;
using DSIEMVXLib;
using NewRelic.Api.Agent;
using NLog;
using ValraVia.Activities.Exceptions;
using ValraVia.Activities.Support.DTO.Eft.Helpers;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Responses;
using ValraVia.Activities.Support.Enums.Eft.Gallaria;
using ValraVia.Activities.Support.TransferObjects.Eft.Gallaria;
using ValraVia.Data.RMS.Models;
using ValraVia.Data.RMS.Repositories;

namespace ValraVia.Activities.Eft.Gallaria.Processors.Commands
{
    [Export(typeof(BaseCommandActivity))]
    public class AdjustByRecordNumberEmvCommandActivity : BaseCommandActivity
    {
        public ITransactionEntryRepository TransactionEntryRepository { get; set; }
        public IVIPayPaymentAdjustmentRepository ValraViaPaymentAdjustmentRepository { get; set; }

        private decimal originalPurchaseAmount;
        /// <summary>
        /// Stores only the magnitude of whatever is assigned, so setting -12.50 reads back as
        /// 12.50; the backing field stays 0 until something assigns it.
        /// </summary>
        private decimal OriginalPurchaseAmount
        {
            get { return originalPurchaseAmount; }
            set { originalPurchaseAmount = Math.Abs(value); }
        }

        protected override bool CommandRequiresPadReset { get { return true; } }

        [ExcludeFromCodeCoverage]
        [Trace]
        protected override GallariaResponse PerformPayment(string invoiceNumber, CardOnFileSelectionResult cardOnFileSelectionResult)
        {
            GallariaResponse adjustmentResult;

            // Stored-card path: the log line adds the card data source and EMV source type, and
            // the request goes through PerformStoredCardAdjustment with
            // NumberOfSecondsBeforePromptingForSignature as well as Amount.
            if (ShouldUseStoredCard)
            {
                var storedCardRequest = new StoredCardRequest(RecordNumber);
                var adjustmentRequest = new AdjustByRecordNumberEmvRequest(invoiceNumber, CashierId, OriginalPurchaseAmount);
                logger.Info(String.Format("Performing a stored card adjustment ({1}, {2}). [{0}]", LoggingSessionId, storedCardRequest.CardDataSource, EmvCardDataSourceType));
                adjustmentResult = PerformStoredCardAdjustment(new GallariaRequest<AdjustByRecordNumberEmvRequest>(adjustmentRequest, storedCardRequest), NumberOfSecondsBeforePromptingForSignature, Amount);
            }
            else
            {
                // Card-present path: the same adjustment request without stored card data, handed
                // to PerformAdjustment along with a prepared log message.
                var adjustByRecordNumberEmvRequest = new AdjustByRecordNumberEmvRequest(invoiceNumber, CashierId, OriginalPurchaseAmount);
                string loggingMessage = String.Format("Performing a {0} adjustment. [{1}]", EmvCardDataSourceType, LoggingSessionId);
                adjustmentResult = PerformAdjustment(new GallariaRequest<AdjustByRecordNumberEmvRequest>(adjustByRecordNumberEmvRequest), loggingMessage, Amount);
            }

            return adjustmentResult;
        }
    }
}
