/*
 * Hook activity that holds a transaction handed in by its caller and reports success: Execute
 * always returns true, whatever the transaction holds.
 */
using System;

using ValraVia.Activities.Support;

using RetailHero.POS.Core.Shared.Contracts.Models;
using RetailHero.POS.Core.Shared.Enumerations;

namespace ValraVia.Activities.Hooks
{
    [Serializable]
    public class PaymentAdjustmentActivity : IHookActivity, IHookContainerActivity, IResultActivity<bool>
    {
        private ITransaction transaction;

        public bool Execute()
        {
            return true;
        }

        private void PrintRounding()
        {
        }

        /// <summary>
        /// Plain pass-through to the backing field. Null is accepted, and Execute never reads the
        /// value.
        /// </summary>
        public ITransaction Transaction
        {
            get
            {
                return transaction;
            }
            set
            {
                transaction = value;
            }
        }
    }
}
