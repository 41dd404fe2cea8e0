/*
 * Binds the EBT command base to EBTFoodstampBalanceRequest for food stamp balance inquiries.
 * PerformPdcSale forwards the request XML to the shared RequestPdcSale with the label
 * "PerformFoodstampBalance". Status parsing, exceptions and data clearing are those of the base
 * class.
 */
using System.Composition;
using System.Diagnostics;
using ValraVia.Activities.Support;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Responses;
using ValraVia.Activities.Support.Enums.Eft.Gallaria;
using ValraVia.Activities.Support.TransferObjects.Eft.Gallaria;
using GallariaResponse = ValraVia.Activities.Support.DTO.Eft.Gallaria.Responses.GallariaResponse;
using GallariaReceiptType = ValraVia.Activities.Support.DTO.Eft.Gallaria.Card.Receipts.GallariaReceiptType;
using NewRelic.Api.Agent;

namespace ValraVia.Activities.Eft.Gallaria.Processors.Commands
{
    [Export(typeof(BaseCommandActivity))]
    public class FoodstampBalanceCommandActivity : EBTBaseCommandActivity<EBTFoodstampBalanceRequest>
    {
        /// <summary>
        /// The label only tags the log lines that RequestPdcSale writes.
        /// </summary>
        [Trace]
        protected override GallariaResponse PerformPdcSale(GallariaRequest<EBTFoodstampBalanceRequest> transactionRequestStream)
        {
            return RequestPdcSale(transactionRequestStream.XMLString, "PerformFoodstampBalance");
        }
    }
}
