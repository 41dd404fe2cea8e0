/*
 * Shared base for EBT commands, generic over a request type T that derives from EBTBaseRequest and
 * has a parameterless constructor. PerformPayment builds a card-present request with
 * BuildEBTRequest and sends its XML through RequestPdcSale. RequestPdcSale calls the client
 * processor and converts the reply into a GallariaResponse. It throws for failed, declined or
 * unexpected outcomes, and records reference data and an e-payment record for approvals.
 * BuildManualEBTRequest instead rebuilds a keyed request from the original transaction, read from
 * TransactionEntryModel or the e-payment record.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Text;
using DSIEMVXLib;
using NLog;
using NewRelic.Api.Agent;
using ValraVia.Activities.Exceptions;
using ValraVia.Activities.Support;
using ValraVia.Activities.Support.DTO.Eft.Helpers;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Card.Receipts;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Responses;
using ValraVia.Activities.Support.Enums.Eft.Gallaria;
using ValraVia.Activities.Support.TransferObjects.Eft.Gallaria;
using ValraVia.EPayment.TransactionDataSchema;
using GallariaResponse = ValraVia.Activities.Support.DTO.Eft.Gallaria.Responses.GallariaResponse;
using GallariaReceiptType = ValraVia.Activities.Support.DTO.Eft.Gallaria.Card.Receipts.GallariaReceiptType;
using EBTRequest = ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests.EBTBaseRequest;
using Constants = ValraVia.Activities.Support.TransferObjects.Constants;

namespace ValraVia.Activities.Eft.Gallaria.Processors.Commands
{
    [Export(typeof(BaseCommandActivity))]
    public abstract class EBTBaseCommandActivity<T> : BaseCommandActivity where T : EBTRequest, new()
    {
        /// <summary>
        /// Each concrete EBT command implements this by passing the request XML and its own label
        /// to RequestPdcSale.
        /// </summary>
        protected abstract GallariaResponse PerformPdcSale(GallariaRequest<T> transactionRequestStream);

        /// <summary>
        /// Both flags are fixed to true here, so every EBT subclass inherits them.
        /// </summary>
        protected override bool CommandRequiresPadReset { get { return true; }}

        protected override bool ShouldRestartNetEPayProcess { get { return true; } }

        /// <summary>
        /// The request is built from the activity's current properties, so Amount, RefNo,
        /// RecordNumber and the device fields must be set before this runs.
        /// </summary>
        [Trace]
        protected override GallariaResponse PerformPayment(string invoiceNumber, CardOnFileSelectionResult cardOnFileSelectionResult)
        {
            var loggerMethodName = MethodBase.GetCurrentMethod().Name;
            logger.Info(String.Format("[MOBILE_EBT_DEBUG][{0}], mobileEntryType={1}", loggerMethodName, mobileEntryType));
            return RequestPdcSale(BuildEBTRequest(invoiceNumber).XMLString, loggerMethodName);
        }

        /// <summary>
        /// Sends one request and classifies the reply. A negative IResult throws before any status
        /// is read. Otherwise CmdStatus must name a TransactionStatus member, since Enum.Parse
        /// throws ArgumentException for anything else. Only Approved and PartiallyApproved return
        /// normally.
        /// </summary>
        [Trace]
        protected GallariaResponse RequestPdcSale(string requestXmlString, string loggerMethodName)
        {
            var strResult = ClientXProcessor.ProcessTransaction(requestXmlString);
            logger.NewRelicWithCustomAttributes("ClientXProcessor Result :", new Dictionary<string, string> { { "Result", strResult } });

            // TransmitData is captured right after the call, before any check can throw, so it is
            // kept for failed replies too.
            LastApiTransmitDataSerialized = ClientXProcessor.TransmitData;
            var transactionResponse = new GallariaResponse(strResult) { ResponseOrigin = ResponseOrigin.Server };
            if (transactionResponse.IResult < 0) //If IResult is <0 then transaction did not pass IP Validation
            {
                var trace = ClientXProcessor.GetTrace();
                var redactableTrace = ClientXProcessor.GetRedactableTrace();
                var transactionStatusCode = (TransactionStatus)Enum.Parse(typeof(TransactionStatus), Convert.ToString(transactionResponse.IResult));
                string statusMessage;
                // With the facade module a negative IResult always gets the connection message.
                // Otherwise the host's TextResponse is used, with a fixed message when that is
                // empty.
                if (FacadeModuleUsed)
                    statusMessage = "Unable to contact EPS, please check connection";
                else
                    statusMessage = string.IsNullOrEmpty(transactionResponse.TextResponse) ? statusMessage = "System error processing payment, no response" : transactionResponse.TextResponse;

                throw new ApplicationException(statusMessage);
            }

            var transactionStatus = (TransactionStatus)Enum.Parse(typeof(TransactionStatus), Convert.ToString(transactionResponse.CmdStatus));
            ValidVoiceReferralResponse validVoiceReferralResponse = null;

            logger.Info(string.Format("[MOBILE_EBT_DEBUG][{0}], transactionResponse.ValidAuthorizationResult={1}", loggerMethodName, transactionResponse.ValidAuthorizationResult));
            logger.Info(string.Format("[MOBILE_EBT_DEBUG][{0}], mobileEntryType={1}", loggerMethodName, mobileEntryType));
            try
            {
                switch (transactionStatus)
                {
                    case TransactionStatus.Approved:
                    case TransactionStatus.PartiallyApproved:
                        //Save Foodstamp balance
                        if (null != TransactionLogModel)
                        {
                            // Merchant name, address and city/state/zip come from the raw receipt
                            // detail and are skipped when it is null; the voucher text is appended
                            // either way.
                            var detailByte = transactionResponse.InputData.RawDetailAsArray;
                            var ebtReferenceData = new StringBuilder();
                            if (detailByte != null)
                            {
                                ebtReferenceData.Append(GallariaReceiptType.GetMerchantName(detailByte));
                                ebtReferenceData.Append(GallariaReceiptType.GetMerchantAddress(detailByte));
                                ebtReferenceData.Append(GallariaReceiptType.GetMerchantCityStateZipCode(detailByte));
                            }

                            // A PCPIN account device uses the client's printed receipt data; any
                            // other value takes the food stamp voucher from the redactable
                            // response.
                            ebtReferenceData.Append(ClientXProcessor.AcctNoDevice == "PCPIN"
                                                        ? ClientXProcessor.PrintReceiptData()
                                                        : GallariaReceiptType.GetFSVoucherEx(ClientXProcessor.GetRedactableResponseOrigin()));

                            logger.Info(ebtReferenceData.ToRedactedString());

                            logger.Info(String.Format("[{0}][{1}][ProcessId={2}]", loggerMethodName, "RequestPdcSale", LoggingSessionId));
                            // ReferenceData is written only when it is still blank, the built text
                            // is not blank, and either the facade module or a mobile target is in
                            // use. The redacted form is what gets stored.
                            if ((string.IsNullOrWhiteSpace(TransactionLogModel.ReferenceData) && !string.IsNullOrWhiteSpace(ebtReferenceData.ToString()) && (FacadeModuleUsed || Settings.TargetDevice == TargetDevice.Mobile)))
                                TransactionLogModel.ReferenceData = ebtReferenceData.ToRedactedString();
                        }

                        // With the facade module, the approval is also returned as an
                        // EPaymentRecord copied from the client processor's fields. Card type and
                        // entry mode are mapped only when CardIin is present.
                        if (FacadeModuleUsed)
                        {
                            var record = new EPaymentRecord
                            {
                                TranCode = ClientXProcessor.UplTranCode,
                                Account = ClientXProcessor.AcctNo,
                                RefNo = ClientXProcessor.SequenceNo,
                                ApprovalNumber = ClientXProcessor.AuthCode,
                                Source = ConfigurationData.Settings.SourceString,
                                VerticalMarket = VerticalMarketType.Retail,
                                SequenceNumber = ClientXProcessor.Get("RecordNo"),
                                BatchNumber = transactionResponse.InputData.BatchNo,
                            };
                            if (ClientXProcessor.CardIin != null)
                            {
                                record.CardType = CardTypeMapping.ConvertToEPaymentCardType(ClientXProcessor.CardIin.CardType);
                                record.EntryType = CardEntryModeMapping.ConvertPdcCardEntryMode(ClientXProcessor.CardIin.EntryMode);
                            }

                            transactionResponse.TransactionResult = record;
                        }
                        break;
                    // Declined and every other status throw, but the finally block still runs
                    // before the exception leaves.
                    case TransactionStatus.Declined:
                        throw new ApplicationException("Declined");
                    default:
                        throw new ApplicationException(transactionResponse.TextResponse);
                }
            }
            finally
            {
                // This runs after the success path and after the throws inside the try. It blanks
                // the PIN and track fields before AppendCardData sees the response. A host-auth
                // prompt status then triggers voice authorization with the acquirer reference
                // data.
                transactionResponse.InputData.Pin = string.Empty;
                transactionResponse.InputData.SureSwipeTrackData = string.Empty;
                transactionResponse.InputData.EncryptedTrackData = string.Empty;
                transactionResponse.InputData.TrackData = string.Empty;
                transactionResponse.InputData.EncryptedPin = string.Empty;
                AppendCardData(transactionResponse);

                if (transactionResponse != null && transactionResponse.CmdStatus == GallariaResponse.ErrorPromptForHostAuth)
                {
                    HandleVoiceAuthorization(ClientXProcessor.AcqRefData, transactionResponse, ref validVoiceReferralResponse);
                }
            }



            return transactionResponse;
        }

        /// <summary>
        /// Card-present request filled from the activity's properties, with Z1Present, retail
        /// market and one-time frequency fixed; it carries no track or PIN data of its own.
        /// </summary>
        [ExcludeFromCodeCoverage]
        [Trace]
        protected GallariaRequest<T> BuildEBTRequest(string invoiceNumber)
        {
            var loggerMethodName = MethodBase.GetCurrentMethod().Name;
            
            var transactionRequest = new GallariaRequest<T>()
            {
                InvoiceNo = invoiceNumber,
                Amount = Amount,
                RefNo = RefNo,
                OperatorID = CashierId,
                RecordNumberRequested = RecordNumberRequested,
                CardholderPresentCode = CardHolderPresentCode.Z1Present,
                MarketCode = MarketCode.Retail,
                Frequency = FrequencyType.OneTime,
                RecordNumber = RecordNumber,
                DeviceInfo = DeviceInfo,
                LaneId = LaneId,
                IdleMessage = IdleMessage
            };

            return transactionRequest;
        }

        /// <summary>
        /// Rebuilds a keyed, internet-present request for an earlier transaction. The original
        /// process id and auth code come from TransactionEntryModel when oldVoidFunctionalityUsed
        /// is set, and otherwise from the e-payment record. They stay empty when that record is
        /// null. InvalidateTransactionEntry runs before the track, AVS and IP values are copied.
        /// </summary>
        [Trace]
        protected GallariaRequest<T> BuildManualEBTRequest(string invoiceNumber)
        {
            var loggerMethodName = MethodBase.GetCurrentMethod().Name;
            var originalProcessId = string.Empty;
            var originalAuthCode = string.Empty;
            // RefNo is the current time in the DSIX date format, not a value taken from the
            // original transaction.
            var originalRefNo = new DateTimeHelper().Now.ToString(Constants.DSIX_DATE_FORMAT);
            EPaymentRecord record = null;
            if (oldVoidFunctionalityUsed)
            {
                originalProcessId = TransactionEntryModel.ProcessId;
                originalAuthCode = TransactionEntryModel.ApprovalNumber;
            }
            else
            {
                record = GetEpaymentRecord();
                if (null != record)
                {
                    originalProcessId = record.UplReferenceNumber;
                    originalAuthCode = record.ApprovalNumber;
                }
            }
            var transactionRequest = new GallariaRequest<T>()
            {
                OperatorID = CashierId,
                TransactionProcessID = new GallariaTransactionProcessData().SetGallariaTransactionProcessId(originalProcessId),
                InvoiceNo = invoiceNumber,
                RefNo = string.IsNullOrWhiteSpace(originalRefNo) ? new DateTimeHelper().Now.ToString(Constants.DSIX_DATE_FORMAT) : originalRefNo,
                CardholderPresentCode = CardHolderPresentCode.EInternet,
                MarketCode = MarketCode.Retail,
                RecordNumberRequested = RecordNumberRequested
            };

            InvalidateTransactionEntry("Because we are doing it manually.");

            // Under the facade module, track, AVS and auth data come only from the record. With
            // oldVoidFunctionalityUsed the record is never fetched, so none of them is set.
            if (FacadeModuleUsed)
            {
                if (null != record)
                {
                    transactionRequest.Track2Data = record.Track2 == null ? record.Track1 == null ? record.Track1 : record.Track1 : record.Track2;

                    transactionRequest.AvsStreet = record.StreetAddress;
                    transactionRequest.AvsZip = record.PostalCode;
                    transactionRequest.AuthCode = originalAuthCode;
                }
            }
            else
            {
                // Without the facade, Track2Data is set only when the entry has a non-blank
                // Track2, and then it is that Track2. AVS and auth code are copied regardless.
                if (!string.IsNullOrWhiteSpace(TransactionEntryModel.Track2))
                {
                    transactionRequest.Track2Data = TransactionEntryModel.Track2 == null
                        ? TransactionEntryModel.Track1 == null
                            ? TransactionEntryModel.Track1
                            : TransactionEntryModel.Track1
                        : TransactionEntryModel.Track2;
                }

                transactionRequest.AvsStreet = TransactionEntryModel.AvsStreetAddress;
                transactionRequest.AvsZip = TransactionEntryModel.AvsPostalCode;
                transactionRequest.AuthCode = originalAuthCode;
            }

            // An entry with no IP address gets the activity's IpAddress on both the entry and the
            // request; an entry that already has one leaves CustomerIpAddress unset.
            if (string.IsNullOrWhiteSpace(TransactionEntryModel.IpAddress))
            {
                TransactionEntryModel.IpAddress = IpAddress;
                transactionRequest.CustomerIpAddress = IpAddress;
            }
                
            logger.Info(String.Format("[{0}][{1}][ProcessId={2}]", loggerMethodName, "Perform Manual Request", LoggingSessionId));

            return transactionRequest;
        }
    }
}
