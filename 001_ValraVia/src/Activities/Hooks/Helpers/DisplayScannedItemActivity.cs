/*
 * Passes any non-blank validation error found on the transaction to SetError, then recalculates
 * the transaction and keeps the result. With no transaction both steps are skipped, and Execute
 * returns true either way.
 */
using System.Collections.Generic;
using ValraVia.Activities.Support;

namespace ValraVia.Activities.Hooks.Helpers
{
    public partial class DisplayScannedItemActivity : ValraVia.Activities.Support.IResultActivity<bool>
    {
        private Dictionary<int, string> properties;
        private object TransactionEntryDisplayItem;

        public RetailHero.POS.Core.Shared.Contracts.Models.ITransaction Transaction { get; set; }

        public bool Execute()
        {
            // A non-blank validation error on the transaction is passed on to the customer display
            // through SetError.
            if (Transaction != null && !string.IsNullOrWhiteSpace((string)Transaction.Properties[PropertyCodes.ValidationError]))
            {
                SetError((string)Transaction.Properties[PropertyCodes.ValidationError]);
            }
            UpdateAmount();
            return true;
        }

        private void UpdateAmount()
        {
            if (Transaction != null)
            {
                // CALC is cleared before Calculate runs, and the transaction that Calculate
                // returns replaces the property, so later readers of Transaction get the
                // recalculated one.
                Transaction.CALC = false;
                Transaction = Transaction.Calculate(RetailHero.POS.Core.Shared.Contracts.Models.CalculationMode.Normal);
            }
        }
    }
}
