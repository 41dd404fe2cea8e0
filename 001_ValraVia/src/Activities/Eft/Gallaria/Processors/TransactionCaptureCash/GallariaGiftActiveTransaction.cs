/*
 * Supplies a prepaid sale request to the base EMV transaction activity. Its transaction code is
 * Sale, and its transaction type is taken from the inherited PrePaidTransactionType member when
 * the request is built.
 */
using ValraVia.Activities.Support.DTO.Eft;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests;

namespace ValraVia.Activities.Eft.Gallaria.Processors.TransactionCaptureCash
{
    /// <summary>
    /// Gift card capture: a prepaid sale of the request's amount.
    /// </summary>
    public class GallariaGiftActiveTransaction : GallariaEmvTransactionActivity<PrePaidSaleRequest>
    {
        public GallariaGiftActiveTransaction(EftRequest eftRequest) : base(eftRequest)
        {
        }

        protected override PrePaidSaleRequest CreateRequest()
        {
            return new PrePaidSaleRequest { TransactionCode = "Sale", TransactionType = PrePaidTransactionType };
        }
    }
}
