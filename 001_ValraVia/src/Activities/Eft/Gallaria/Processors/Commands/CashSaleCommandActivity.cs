/*
 * Binds the EBT command base to EBTCashSaleRequest. Its PerformPdcSale sends the request XML
 * through RequestPdcSale and tags the log lines with "PerformCashSale".
 */
using System.Composition;
using DSIEMVXLib;
using ValraVia.Activities.Support;
using ValraVia.Activities.Support.DTO.Eft.Helpers;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Responses;
using ValraVia.Activities.Support.Enums.Eft.Gallaria;
using ValraVia.Activities.Support.TransferObjects.Eft.Gallaria;

namespace ValraVia.Activities.Eft.Gallaria.Processors.Commands
{
    [Export(typeof(BaseCommandActivity))]
    public class CashSaleCommandActivity : EBTBaseCommandActivity<EBTCashSaleRequest>
    {
        /// <summary>
        /// The label is used only in the log lines RequestPdcSale writes; all status handling comes
        /// from the base class.
        /// </summary>
        protected override GallariaResponse PerformPdcSale(GallariaRequest<EBTCashSaleRequest> transactionRequestStream)
        {
            return RequestPdcSale(transactionRequestStream.XMLString, "PerformCashSale");
        }
    }
}
