/*
 * Binds the EBT command base to EBTFoodstampReturnRequest, aliased here as EBTReturnRequest, for
 * food stamp returns. PerformPdcSale forwards the request XML to RequestPdcSale labelled
 * "PerformFoodstampReturn". Approval, decline and error handling all come from the base class.
 */
using System.Composition;
using System.Diagnostics;
using ValraVia.Activities.Support;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Responses;
using ValraVia.Activities.Support.Enums.Eft.Gallaria;
using ValraVia.Activities.Support.TransferObjects.Eft.Gallaria;
using EBTReturnRequest = ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests.EBTFoodstampReturnRequest;
using GallariaResponse = ValraVia.Activities.Support.DTO.Eft.Gallaria.Responses.GallariaResponse;
using GallariaReceiptType = ValraVia.Activities.Support.DTO.Eft.Gallaria.Card.Receipts.GallariaReceiptType;
using NewRelic.Api.Agent;

namespace ValraVia.Activities.Eft.Gallaria.Processors.Commands
{
    [Export(typeof(BaseCommandActivity))]
    public class FoodstampReturnCommandActivity : EBTBaseCommandActivity<EBTReturnRequest>
    {
        /// <summary>
        /// A return reply goes through the same status switch as a sale, so a declined return also
        /// throws.
        /// </summary>
        [Trace]

        protected override GallariaResponse PerformPdcSale(GallariaRequest<EBTReturnRequest> transactionRequestStream)
        {
            return RequestPdcSale(transactionRequestStream.XMLString, "PerformFoodstampReturn");
        }
    }
}
