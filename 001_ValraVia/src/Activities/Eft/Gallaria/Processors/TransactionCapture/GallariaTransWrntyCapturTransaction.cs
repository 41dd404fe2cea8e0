/*
 * Supplies the credit sale request that the base EMV transaction activity works with, carrying the
 * memo Warranty. MemoSpecified is set so that XmlSerializer writes the Memo element.
 */
using ValraVia.Activities.Support.DTO.Eft;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests;

namespace ValraVia.Activities.Eft.Gallaria.Processors.TransactionCapture
{
    /// <summary>
    /// Warranty enrollment capture: an EMV sale of the warranty's price.
    /// </summary>
    public class GallariaTransWrntyCapturTransaction : GallariaEmvTransactionActivity<CreditSaleRequest>
    {
        public GallariaTransWrntyCapturTransaction(EftRequest eftRequest) : base(eftRequest)
        {
        }

        protected override CreditSaleRequest CreateRequest()
        {
            return new CreditSaleRequest { Memo = "Warranty", MemoSpecified = true };
        }
    }
}
