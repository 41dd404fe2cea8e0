/*
 * Prepaid card sale built on PrePaidBaseCommandActivity with PrePaidSaleRequest. It contributes
 * only the "Sale" label, which the base uses as the TransactionCode and in log text, while routing
 * and errors follow the base class.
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
    public class PrePaidSaleCommandActivity : PrePaidBaseCommandActivity<PrePaidSaleRequest>
    {
        /// <summary>
        /// A null reply from the sale surfaces as the base's missing-card exception.
        /// </summary>
        protected override string LoggingLabel { [ExcludeFromCodeCoverage]
            [Trace]

            get { return "Sale"; } }
    }
}
