using ValraVia.Activities.Support.DTO.Eft;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests;

namespace ValraVia.Activities.Eft.Gallaria.Processors.TransactionQueryStatus
{
    /// <summary>
    /// Asks the processor for the status of the last transaction of the invoice.
    /// </summary>
    public class GallariaMartialQueryStatusTransaction : GallariaEmvTransactionActivity<EmvQueryStatusRequest>
    {
        public GallariaMartialQueryStatusTransaction(EftRequest eftRequest) : base(eftRequest)
        {
        }
    }
}
