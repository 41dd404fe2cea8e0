/*
 * Prepaid card reload command built on PrePaidBaseCommandActivity with PrePaidReloadRequest. Its
 * only member, LoggingLabel, returns "Reload". The base writes that into TransactionCode and the
 * log lines, and decides between stored-card and card-present sending.
 */
using System.Composition;
using System.Diagnostics.CodeAnalysis;
using ValraVia.Activities.Support;
using ValraVia.Activities.Support.DTO.Eft.Helpers;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Responses;
using ValraVia.Activities.Support.Enums.Eft.Gallaria;
using ValraVia.Activities.Support.TransferObjects.Eft.Gallaria;
using ValraVia.Data.RMS.Repositories;
using ValraVia.Data.RMS.Models;
using GallariaPrePaidRequest = ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests.PrePaidBaseRequest;
using TransactionStatus = ValraVia.Activities.Support.Enums.Eft.Gallaria.TransactionStatus;
using NewRelic.Api.Agent;

namespace ValraVia.Activities.Eft.Gallaria.Processors.Commands
{
    [Export(typeof(BaseCommandActivity))]
    public class PrePaidReloadCommandActivity : PrePaidBaseCommandActivity<PrePaidReloadRequest>
    {
        /// <summary>
        /// Renaming this label changes the code sent for every reload.
        /// </summary>
        protected override string LoggingLabel { [ExcludeFromCodeCoverage]
            [Trace]
            get { return "Reload"; } }
    }
}
