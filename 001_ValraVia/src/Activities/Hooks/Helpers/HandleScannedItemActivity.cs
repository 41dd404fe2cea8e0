/*
 * Runs the valued-total activity, with no recalculation and property 12 set to "CHARGE AMT", when
 * the transaction has nothing left due.
 */
namespace ValraVia.Activities.Hooks.Helpers
{
    public class HandleScannedItemActivity : Support.IVoidActivity
    {
        public RetailHero.POS.Core.Shared.Contracts.Models.ITransaction Transaction { get; set; }


        public void Execute()
        {           
            // The negated test fires when the total due is zero or negative, and skips any
            // positive total.
            if (!(Transaction.TotalDue() > 0))
            {
                Transaction.Do<RetailHero.POS.Core.Shared.Contracts.Models.IEntry>(RetailHero.POS.Core.Shared.Contracts.ActivityCode.TransactionValued_Total,
                            RetailHero.POS.Core.Shared.Contracts.Models.CalculationMode.None,
                            new RetailHero.Framework.Base.Contracts.PropertyBag() { { 12, "CHARGE AMT" } });
            }
        }
    }
}
