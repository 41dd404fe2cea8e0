/*
 * Supplies the credit return request that the base EMV transaction activity works with, carrying
 * the memo Warranty. MemoSpecified is set because XmlSerializer writes a member only when its
 * matching Specified flag is true.
 */
using ValraVia.Activities.Support.DTO.Eft;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests;

namespace ValraVia.Activities.Eft.Gallaria.Processors.TransactionCapture
{
    /// <summary>
    /// Warranty refund capture: an EMV return of the warranty's price.
    /// </summary>
    public class GallariaMartialWarrantyRefundCapturTransaction : GallariaEmvTransactionActivity<CreditReturnRequest>
    {
        public GallariaMartialWarrantyRefundCapturTransaction(EftRequest eftRequest) : base(eftRequest)
        {
        }

        protected override CreditReturnRequest CreateRequest()
        {
            return new CreditReturnRequest { Memo = "Warranty", MemoSpecified = true };
        }
    }
}
