using ValraVia.Activities.Support.DTO.Eft;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests;

namespace ValraVia.Activities.Eft.Gallaria.Processors.TransactionCapture
{
    /// <summary>
    /// Credit card capture: an EMV sale of the request's amount.
    /// </summary>
    public class GallariaMartialCapturTransaction : GallariaEmvTransactionActivity<CreditSaleRequest>
    {
        public GallariaMartialCapturTransaction(EftRequest eftRequest) : base(eftRequest)
        {
        }
    }
}
