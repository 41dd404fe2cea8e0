/*
 * Prepaid void sale built on PrePaidBaseCommandActivity with PrePaidVoidSaleRequest. Its runtime
 * type is what makes the base route card-present requests to PerformPrepaidVoidTransaction, and it
 * labels the request "VoidSale".
 */
using System.Composition;
using System.Diagnostics.CodeAnalysis;
using ValraVia.Activities.Support;
using ValraVia.Activities.Support.DTO.Eft.Helpers;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Responses;
using ValraVia.Activities.Support.Enums.Eft.Gallaria;
using ValraVia.Activities.Support.TransferObjects.Eft.Gallaria;
using ValraVia.Data.RMS.Models;
using ValraVia.Data.RMS.Repositories;
using GallariaPrePaidRequest = ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests.PrePaidBaseRequest;
using TransactionStatus = ValraVia.Activities.Support.Enums.Eft.Gallaria.TransactionStatus;
using NewRelic.Api.Agent;

namespace ValraVia.Activities.Eft.Gallaria.Processors.Commands
{
    [Export(typeof(BaseCommandActivity))]
    public class PrePaidVoidSaleCommandActivity : PrePaidBaseCommandActivity<PrePaidVoidSaleRequest>
    {
        /// <summary>
        /// Overrides the base request builder to add the original transaction's process id from
        /// TransactionEntryModel.ProcessId, plus RefNo and LaneId. TransactionEntryModel must
        /// therefore be set before this is called. OperatorIDSpecified again follows whether
        /// CashierId is non-empty.
        /// </summary>
        [Trace]
        protected override GallariaRequest<PrePaidVoidSaleRequest> BuildTransactionRequestStream(string invoiceNumber)
        {
            var prePaidVoidSaleRequest = new PrePaidVoidSaleRequest
                                                            {
                                                                 InvoiceNo = invoiceNumber, 
                                                                 OperatorID = CashierId,
                                                                 OperatorIDSpecified = !string.IsNullOrEmpty(CashierId),
                                                                 TransactionProcessID = new GallariaTransactionProcessData().SetGallariaTransactionProcessId(TransactionEntryModel.ProcessId),
                                                                 RefNo = RefNo,
                                                                 LaneId = LaneId
                                                            };

            return new GallariaRequest<PrePaidVoidSaleRequest>(prePaidVoidSaleRequest);
        }

        /// <summary>
        /// Used as the TransactionCode on stored-card voids, which go through
        /// PerformClientTransaction instead of the void routing.
        /// </summary>
        protected override string LoggingLabel { [ExcludeFromCodeCoverage]
            [Trace]
            get { return "VoidSale"; } }
    }
}
