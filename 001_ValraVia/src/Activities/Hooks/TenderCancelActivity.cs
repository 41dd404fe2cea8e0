/*
 * Hook activity that keeps a caller-supplied transaction and reports success from Execute by
 * always returning true. The stored transaction is not read, so a null or unset Transaction still
 * yields true.
 */
using System;

using ValraVia.Activities.Support;
using ValraVia.Activities.Support.DTO;
using ValraVia.Activities.Support.DTO.Eft;
using ValraVia.Activities.Views;

using RetailHero.POS.Core.Shared.Contracts.Models;

namespace ValraVia.Activities.Hooks
{
    [Serializable]
    public class TenderCancelActivity : IHookActivity, IHookContainerActivity, IResultActivity<bool>
    {
        private ITransaction transaction;

        public bool Execute()
        {
            return true;
        }

        private void RemoveUnexecutedEft()
        { 
        }

        /// <summary>
        /// Simple get and set over the private field.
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
