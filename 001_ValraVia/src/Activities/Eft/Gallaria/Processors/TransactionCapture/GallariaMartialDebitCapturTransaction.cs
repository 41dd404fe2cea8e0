using ValraVia.Activities.Support.DTO.Eft;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests;

namespace ValraVia.Activities.Eft.Gallaria.Processors.TransactionCapture
{
    /// <summary>
    /// Debit card capture: an EMV sale of the request's amount as a debit transaction.
    /// </summary>
    public class GallariaMartialDebitCapturTransaction : GallariaEmvTransactionActivity<CreditSaleRequest>
    {
        public GallariaMartialDebitCapturTransaction(EftRequest eftRequest) : base(eftRequest)
        {
        }

        protected override CreditSaleRequest CreateRequest()
        {
            return new CreditSaleRequest { TransactionType = "Debit" };
        }
    }
}
