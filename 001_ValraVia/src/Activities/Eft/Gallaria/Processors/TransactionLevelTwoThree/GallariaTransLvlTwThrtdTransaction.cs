using ValraVia.Activities.Support.DTO.Eft;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests;

namespace ValraVia.Activities.Eft.Gallaria.Processors.TransactionLevelTwoThree
{
    /// <summary>
    /// Level two/three capture: an EMV sale sent with the purchase data memo.
    /// </summary>
    public class GallariaTransLvlTwThrtdTransaction : GallariaEmvTransactionActivity<CreditSaleRequest>
    {
        public GallariaTransLvlTwThrtdTransaction(EftRequest eftRequest) : base(eftRequest)
        {
        }

        protected override CreditSaleRequest CreateRequest()
        {
            return new CreditSaleRequest { Memo = "LevelTwoThree", MemoSpecified = true };
        }
    }
}
