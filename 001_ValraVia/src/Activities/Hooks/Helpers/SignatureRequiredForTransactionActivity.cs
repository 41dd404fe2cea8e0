/*
 * Execute and IsValid both return true without reading the transaction or the tender entries, so
 * callers always get true from either.
 */
namespace ValraVia.Activities.Hooks.Helpers
{
    public class SignatureRequiredForTransactionActivity : ValraVia.Activities.Support.IResultActivity<bool>
    {
        public RetailHero.POS.Core.Shared.Contracts.Models.ITransaction Transaction { get; set; }
        public System.Collections.Generic.LinkedList<RetailHero.POS.Core.Shared.Contracts.Models.ITenderEntry> TenderEntryCollection { get; set; }


        public bool Execute()
        {
            return true;
        }

        bool IsValid()
        {
            return true;


        }
    }
}
