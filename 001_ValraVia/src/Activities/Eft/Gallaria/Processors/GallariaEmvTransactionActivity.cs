using System;
using ValraVia.Activities.Eft.Gallaria.Processors.Commands;
using ValraVia.Activities.Support;
using ValraVia.Activities.Support.DTO.Eft;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Responses;
using ValraVia.Activities.Support.DTO.Eft.Helpers;

namespace ValraVia.Activities.Eft.Gallaria.Processors
{
    /// <summary>
    /// Base of the transactions GallariaActivityFactory creates: sends the EftRequest's amount to
    /// the pin pad as a request of type TRequest, through the command core, and returns the reply.
    /// </summary>
    public abstract class GallariaEmvTransactionActivity<TRequest> : BaseCommandActivity, IGallariaEmvActivity where TRequest : new()
    {
        private EftRequest eftRequest;

        protected GallariaEmvTransactionActivity(EftRequest eftRequest)
        {
            EftRequest = eftRequest;
        }

        /// <summary>The request sent; its amount becomes the transaction amount.</summary>
        public EftRequest EftRequest
        {
            get { return eftRequest; }
            set
            {
                eftRequest = value;
                Amount = Math.Abs(value.Amount);
            }
        }

        /// <summary>The request object, before the stream fields and the amount are added.</summary>
        protected virtual TRequest CreateRequest()
        {
            return new TRequest();
        }

        protected override GallariaResponse PerformPayment(string invoiceNumber, CardOnFileSelectionResult cardOnFileSelectionResult)
        {
            var request = new GallariaRequest<TRequest>(CreateRequest()) { InvoiceNo = invoiceNumber, OperatorID = CashierId, RefNo = RefNo };
            return PerformClientTransaction(request, String.Format("Performing {0} for {1}. [{2}]", GetType().Name, EftRequest.PaymentType, LoggingSessionId), Amount);
        }
    }
}
