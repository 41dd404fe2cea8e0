using ValraVia.Activities.Support.DTO.Eft;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests;

namespace ValraVia.Activities.Eft.Gallaria.Processors.CancelLastTransaction
{
    /// <summary>
    /// Cancels the last transaction: voids the sale whose record number the caller sets in
    /// RecordNumber.
    /// </summary>
    public class GallariaTransCancelLTransaction : GallariaEmvTransactionActivity<CreditVoidSaleByRecordNumberRequest>
    {
        public GallariaTransCancelLTransaction(EftRequest eftRequest) : base(eftRequest)
        {
        }

        protected override CreditVoidSaleByRecordNumberRequest CreateRequest()
        {
            return new CreditVoidSaleByRecordNumberRequest { RecordNumber = RecordNumber };
        }
    }
}
