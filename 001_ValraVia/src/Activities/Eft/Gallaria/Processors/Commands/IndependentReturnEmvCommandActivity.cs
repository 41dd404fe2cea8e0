/*
 * Performs an EMV return. PerformPayment tries three routes in order. A stored-card return runs
 * when ShouldUseStoredCard is set, a mobile return when ShouldUseMobileReturn is set, and
 * otherwise a legacy card-present return. Each route ends in PerformClientTransaction. The mobile
 * route can also rebuild a manual return from the original transaction's process id, approval code
 * and AVS data.
 */
using System;
using System.Composition;
using System.Diagnostics.CodeAnalysis;
using ValraVia.Activities.Support;
using ValraVia.Activities.Support.DTO.Eft.Helpers;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Responses;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests;
using ValraVia.Activities.Support.Enums.Eft.Gallaria;
using ValraVia.Activities.Support.TransferObjects.Eft.Gallaria;

namespace ValraVia.Activities.Eft.Gallaria.Processors.Commands
{
    [Export(typeof(BaseCommandActivity))]
    public class IndependentReturnEmvCommandActivity : BaseCommandActivity
    {
        protected override bool AllowsCardOnFileInteraction { get { return true; } }

        /// <summary>
        /// Card-present return for the full Amount, with ClerkId set to the cashier in addition to
        /// the operator argument.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private GallariaRequest<EmvReturnRequest> BuildLegacyTransactionRequestStream(string invoiceNumber)
        {
            var emvReturnRequest = new EmvReturnRequest(invoiceNumber, CashierId, Amount);
            emvReturnRequest.ClerkId = CashierId;

            return new GallariaRequest<EmvReturnRequest>(emvReturnRequest);
        }

        /// <summary>
        /// Stored-card variant: the same return paired with a StoredCardRequest built from
        /// RecordNumber, without the explicit ClerkId assignment.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private GallariaRequest<EmvReturnRequest> BuildLegacyTransactionRequestStreamWithExistingCard(string invoiceNumber)
        {
            var storedCardRequest = new StoredCardRequest(RecordNumber);

            var emvReturnRequest = new EmvReturnRequest(invoiceNumber, CashierId, Amount);

            return new GallariaRequest<EmvReturnRequest>(emvReturnRequest, storedCardRequest);
        }

        [ExcludeFromCodeCoverage]
        protected override GallariaResponse PerformPayment(string invoiceNumber, CardOnFileSelectionResult cardOnFileSelectionResult)
        {
            GallariaResponse returnResult;
            // A stored card takes precedence even when a mobile return is also requested.
            if (ShouldUseStoredCard)
            {
                var transactionRequestStreamWithExistingCard = BuildLegacyTransactionRequestStreamWithExistingCard(invoiceNumber);
                returnResult = PerformClientTransaction(transactionRequestStreamWithExistingCard);

                return returnResult;
            }

            if (ShouldUseMobileReturn)
            {
                return PerformMobileReturn(invoiceNumber, MobileReturnType);
            }

            var transactionRequestStream = BuildLegacyTransactionRequestStream(invoiceNumber);

            returnResult = PerformClientTransaction(transactionRequestStream);
            return returnResult;
        }

        [ExcludeFromCodeCoverage]
        protected GallariaResponse PerformMobileReturn(string invoiceNumber, string mobileReturnType)
        {
            // Manual entry is decided by an exact match against MobileReturnType.Manual.
            var isManualEntry = mobileReturnType == MobileReturnType.Manual;
           
            var refreshEMVToken = EmvCardDataSourceType == EmvCardDataSourceType.SERTransPresentToken;
            // Without an EMV data source type, the request holds only ClerkId, with no invoice or
            // amount. With one, it also carries the amount, cryptogram and source type.
            var mobileReturn = !String.IsNullOrWhiteSpace(EmvCardDataSourceType)
                                   ? new EmvReturnRequest(invoiceNumber, CashierId, Amount)
                                         {
                                             ClerkId = CashierId,
                                             EmvCrypt = EmvCrypt,
                                             EmvCardDataSourceType = EmvCardDataSourceType
                                         }
                                   : new EmvReturnRequest { ClerkId = CashierId };

            // Manual entry replaces that request entirely. The original process id, approval code
            // and AVS values come from the looked-up transaction, and under the facade module an
            // existing e-payment record overrides all four.
            if (isManualEntry)
            {
                mobileReturn = new EmvReturnRequest(invoiceNumber, CashierId, Amount)
                               {
                                   ClerkId = CashierId,
                                   ProcessId = LookupOriginalTransactionProcessId(),
                                   AuthorizationCode = TransactionEntryModel.ApprovalNumber,
                                   CardEntryMode = CardEntryMode.ManualEntry,
                                   AvsStreet = TransactionEntryModel.AvsStreetAddress,
                                   AvsZip = TransactionEntryModel.AvsPostalCode
                               };

                if (FacadeModuleUsed)
                {
                    var record = GetEpaymentRecord();
                    if (record != null)
                    {
                        mobileReturn.ProcessId = record.UplReferenceNumber;
                        mobileReturn.AuthorizationCode = record.ApprovalNumber;
                        mobileReturn.AvsStreet = record.StreetAddress;
                        mobileReturn.AvsZip = record.PostalCode;
                    }
                }

                // The entry is invalidated only after its values have been copied into the
                // request.
                InvalidateTransactionEntry("Because we are doing it manually.");
            }

            var mobileReturnRequest = refreshEMVToken
                                          ? new GallariaRequest<EmvReturnRequest>(mobileReturn)
                                          : new GallariaRequest<EmvReturnRequest>(mobileReturn);

            return PerformClientTransaction(mobileReturnRequest);
        }
    }
}
