/*
 * Shared base for prepaid card commands, generic over a PrePaidBaseRequest type with a
 * parameterless constructor. PerformPayment builds a T tagged with the subclass's LoggingLabel and
 * PrePaidTransactionType. It sends that either as a stored-card request or as a card-present one,
 * with void sales diverted to PerformPrepaidVoidTransaction. A null result becomes an
 * ActivityException carrying the missing-card message.
 */
using System;
using System.Composition;
using System.Diagnostics;
using System.Reflection;
using InStore.SimpleLogging;
using NLog;
using ValraVia.Activities.Exceptions;
using ValraVia.Activities.Support.DTO.Eft.Helpers;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Responses;
using GallariaPrePaidRequest = ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests.PrePaidBaseRequest;
using TransactionStatus = ValraVia.Activities.Support.Enums.Eft.Gallaria.TransactionStatus;
using NewRelic.Api.Agent;

namespace ValraVia.Activities.Eft.Gallaria.Processors.Commands
{
    [Export(typeof(BaseCommandActivity))]
    public abstract class PrePaidBaseCommandActivity<T> : BaseCommandActivity where T : GallariaPrePaidRequest, new()
    {
        /// <summary>
        /// Names the operation in the log lines, and is the TranCode the command sends.
        /// </summary>
        protected abstract string LoggingLabel { get; }

        [Trace]
        protected override GallariaResponse PerformPayment(string invoiceNumber, CardOnFileSelectionResult cardOnFileSelectionResult)
        {
            MethodBase methodBase = MethodBase.GetCurrentMethod();
            string methodSignature = String.Format("{0} In {1} on {2} with {3}", methodBase.ReflectedType, methodBase.Name, methodBase.Module, TransactionType);
            logger.Trace(methodSignature);
            // Every path out of this method pops the context pushed here, including the throw at
            // the end and an exception from the transaction.
            MdcLogger.PushOperationContext("METHOD", methodBase.Name);

            // A void sale is detected by runtime type, so only PrePaidVoidSaleCommandActivity and
            // its subclasses take the void path.
            var isVoidSale = this is PrePaidVoidSaleCommandActivity;
            GallariaResponse prePaidSaleResult;
            try
            {
                // The stored-card request carries Amount itself. OperatorIDSpecified is true only
                // for a non-empty CashierId, so a null or empty cashier leaves the operator
                // unflagged.
                if (ShouldUseStoredCard)
                {
                    var storedCardRequest = new StoredCardRequest(RecordNumber);
                    var transactionRequest = new T { Amount = Amount, InvoiceNo = invoiceNumber, OperatorID = CashierId, LaneId = LaneId, OperatorIDSpecified = !string.IsNullOrEmpty(CashierId), TransactionCode = LoggingLabel, TransactionType = PrePaidTransactionType };
                    logger.Info(String.Format("Performing stored card {0} ({1}, {2}). [{3}]", LoggingLabel, storedCardRequest.CardDataSource, EmvCardDataSourceType, LoggingSessionId));
                    prePaidSaleResult = PerformClientTransaction(new GallariaRequest<T>(transactionRequest, storedCardRequest));
                }
                else
                {
                    // The card-present request leaves Amount unset, and the amount goes to
                    // PerformClientTransaction as its own argument. A void sale passes only the
                    // log message to PerformPrepaidVoidTransaction.
                    var prePaidSaleRequest = new T { InvoiceNo = invoiceNumber, OperatorID = CashierId, LaneId = LaneId, OperatorIDSpecified = !string.IsNullOrEmpty(CashierId), TransactionCode = LoggingLabel, TransactionType = PrePaidTransactionType };
                    string loggingMessage = String.Format("Performing a {0} {1}. [{2}]", EmvCardDataSourceType, LoggingLabel, LoggingSessionId);
                    prePaidSaleResult = isVoidSale
                                            ? PerformPrepaidVoidTransaction(loggingMessage)
                                            : PerformClientTransaction(new GallariaRequest<T>(prePaidSaleRequest), loggingMessage, Amount);
                }
            }
            catch
            {
                // A transaction that throws pops the context as well.
                MdcLogger.PopOperationContext("METHOD");
                throw;
            }

            // A non-null result is returned whatever its status; only a null result is treated as
            // a missing card.
            if (prePaidSaleResult != null)
            {
                logger.Info(methodSignature);
                MdcLogger.PopOperationContext("METHOD");
                return prePaidSaleResult;
            }

            // The exception is logged against the method signature, then the context is popped,
            // then the exception is thrown.
            var e = new ActivityException(MissingCardResponseMessage.GetTextForCardMissingInGallariaResponse());
            logger.Error(methodSignature, e);
            MdcLogger.PopOperationContext("METHOD");
            throw e;
        }

        /// <summary>
        /// Minimal request with invoice and operator only; subclasses override it to add fields, as
        /// the void sale does.
        /// </summary>
        protected virtual GallariaRequest<T> BuildTransactionRequestStream(string invoiceNumber)
        {
            var newPrepaidSalesRequest = new T
            { 
                InvoiceNo = invoiceNumber, 
                OperatorID = CashierId,
                OperatorIDSpecified = !string.IsNullOrEmpty(CashierId)
            };
            

            return new GallariaRequest<T>(newPrepaidSalesRequest);
        }
    }
}
