using ValraVia.Activities.Support.DTO.Eft;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests;

namespace ValraVia.Activities.Eft.Gallaria.Processors.TransactionRefund
{
    /// <summary>
    /// Refund: an EMV return of the request's amount.
    /// </summary>
    public class GallariaTransRefundTransaction : GallariaEmvTransactionActivity<CreditReturnRequest>
    {
        public GallariaTransRefundTransaction(EftRequest eftRequest) : base(eftRequest)
        {
        }
    }
}
