/*
 * Removes from the transaction every tender entry whose tender type is a terminal tender that is
 * neither a check nor change. Each removal is tagged with property 12, and afterwards the
 * transaction is recalculated and the new one is kept. A missing transaction throws before
 * anything is removed. HasEft tells whether an entry's type is an EFT tender whose text starts
 * with "CANCEL", and RequestOffline resets the transaction.
 */
using System;
using System.Linq;

namespace ValraVia.Activities.Hooks.Helpers
{
    public class ResetClearCancelledTendersActivity : Support.IVoidActivity
    {
        public RetailHero.POS.Core.Shared.Contracts.Models.ITransaction Transaction;


        public void Execute()
        {
            if (Transaction == null)
                throw new Exception("Transaction cannot be null.");

            foreach (var ct in Support.Context.Terminal.Tender.Where(_ => _.IsCheck == false && _.IsChange == false))
            {
                // A tender entry with no type counts as 0, so it is removed only when a qualifying
                // tender has ID 0.
                foreach (RetailHero.POS.Core.Shared.Contracts.Models.ITenderEntry te in Transaction.TenderEntries.Where(_ => _.TenderType.GetValueOrDefault() == ct.ID))
                {
                    RetailHero.Framework.Base.Contracts.PropertyBag properties = new RetailHero.Framework.Base.Contracts.PropertyBag();
                    properties[12] = "AUTHORISATON";
                    Transaction.Do<RetailHero.POS.Core.Shared.Contracts.Models.IEntry>(RetailHero.POS.Core.Shared.Contracts.ActivityCode.TransactionValued_RemoveEntry, te, properties);
                }
            }

            Transaction = Transaction.Calculate(RetailHero.POS.Core.Shared.Contracts.Models.CalculationMode.Normal);
        }

        bool HasEft(RetailHero.POS.Core.Shared.Contracts.Models.ITenderEntry tenderEntry) => Support.Context.Terminal.Tender
                                .Where(_ => _.IsEft == true && _.Text.ToUpper().StartsWith("CANCEL"))
                                .FirstOrDefault(_ => _.ID == tenderEntry.TenderType) != null;

        public void RequestOffline()
        {
            Transaction.Reset();
        }

        public Support.DTO.Eft.EftHandlerResult EftHandlerResult { get; set; }
    }
}
