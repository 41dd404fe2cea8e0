/*
 * Hook activity that stores a caller-supplied transaction and reports its outcome as a bool, which
 * Execute always sets to true.
 */
using System;

using ValraVia.Activities.Support;
using ValraVia.Activities.Support.DTO.Configuration;
using RetailHero.POS.Core.Shared.Contracts.Models;

namespace ValraVia.Activities.Hooks
{
    [Serializable]
    public class SyncTransactionActivity : IHookActivity, IHookContainerActivity, IResultActivity<bool>
    {
        ITransaction transaction;

        /// <summary>
        /// The result ignores the stored transaction, so it is true even when Transaction was never
        /// set.
        /// </summary>
        public bool Execute()
        {
            return true;
        }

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
