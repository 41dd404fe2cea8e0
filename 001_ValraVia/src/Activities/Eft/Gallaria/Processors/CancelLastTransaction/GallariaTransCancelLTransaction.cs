using ValraVia.Activities.Support.DTO.Eft;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests;

namespace ValraVia.Activities.Eft.Gallaria.Processors.CancelLastTransaction
{
    /// <summary>
    /// Cancels the last transaction: voids the last sale of the card on the pad.
    /// </summary>
    public class GallariaTransCancelLTransaction : GallariaEmvTransactionActivity<CreditVoidSaleByRecordNumberRequest>
    {
        public GallariaTransCancelLTransaction(EftRequest eftRequest) : base(eftRequest)
        {
        }
    }
}
