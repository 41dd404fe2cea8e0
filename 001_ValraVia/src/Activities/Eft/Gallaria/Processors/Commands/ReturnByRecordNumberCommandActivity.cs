/*
 * Return by record number that sends the inherited request stream through PerformClientTransaction
 * and flags that the command needs a pad reset.
 */
using System.Composition;
using System.Diagnostics.CodeAnalysis;
using ValraVia.Activities.Support;
using ValraVia.Activities.Support.DTO.Eft.Helpers;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Responses;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests;
using ValraVia.Activities.Support.Enums.Eft.Gallaria;
using ValraVia.Activities.Support.TransferObjects.Eft.Gallaria;
using Constants = ValraVia.Activities.Support.TransferObjects.Constants;
using NewRelic.Api.Agent;

namespace ValraVia.Activities.Eft.Gallaria.Processors.Commands
{
    [Export(typeof(BaseCommandActivity))]
    public class ReturnByRecordNumberCommandActivity : BaseCommandActivity
    {
        protected override bool CommandRequiresPadReset { get { return true; } }
        
        /// <summary>
        /// The request comes from the inherited BuildTransactionRequestStream for the invoice; this
        /// command adds no stored-card or mobile routing of its own.
        /// </summary>
        [ExcludeFromCodeCoverage]
        [Trace]
        protected override GallariaResponse PerformPayment(string invoiceNumber, CardOnFileSelectionResult cardOnFileSelectionResult)
        {
            return PerformClientTransaction(BuildTransactionRequestStream(invoiceNumber));
        }
    }
}
