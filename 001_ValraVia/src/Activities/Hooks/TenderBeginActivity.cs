/*
 * Hook activity that receives a transaction, a tender entry and a tender entry repository through
 * settable properties and reports its outcome as a bool. Execute returns true without consulting
 * any of the three, so the result does not depend on the order in which they are assigned or on
 * whether any of them is null.
 */
using System;
using System.Collections.Generic;

using ValraVia.Activities.Support;
using ValraVia.Activities.Support.AttributeMetadata;
using ValraVia.Activities.Support.DTO;
using ValraVia.Activities.Support.DTO.Configuration;
using ValraVia.Activities.Views;
using ValraVia.Data.RMS.Repositories;

using RetailHero.POS.Core.Shared.Contracts.Models;
using RetailHero.POS.Core.Shared.Enumerations;
using RetailHero.POS.Core.Shared.Services;

namespace ValraVia.Activities.Hooks
{
    [Serializable]
    [TransactionState(TransactionState.Activatable)]
    public class TenderBeginActivity : IHookActivity, IHookContainerActivity, IResultActivity<bool>
    {
        [NoActivities]
        public ITenderEntryRepository TenderEntryRepository
        {
            get;
            set;
        }

        [NoActivities]
        public ITransaction Transaction
        {
            get;
            set;
        }

        [NoActivities]
        public ITenderEntry TenderEntry
        {
            get;
            set;
        }

        public bool Execute()
        {
            return true;
        }

        #region Sale

        private void DoSale()
        {
        }

        private void DoCheck()
        {
        }
        
        private void DoCash()
        {
        }

        /// <summary>
        /// DoEFT and DoGiftCertificate both yield true with no other effect.
        /// </summary>
        private bool DoEFT()
        {
            return true;
        }

        private bool DoGiftCertificate()
        {
            return true;
        }

        private void DoForeign()
        {
        }

        /// <summary>
        /// Returns true for every recallType value.
        /// </summary>
        private bool DoRecall(RecallType recallType)
        {
            return true;
        }

        private void DoAccountCharge()
        {
        }
        
        /// <summary>
        /// Each of the three account-charge helpers here returns true whatever tenderEntry is,
        /// including null, so a caller branching on their result always takes the success path.
        /// </summary>
        private bool DoCreditAccountCharge(ITenderEntry tenderEntry)
        {
            return true;
        }

        private bool DoPayAccountCharge(ITenderEntry tenderEntry)
        {
            return true;
        }

        private bool DoChangeAccountCharge(ITenderEntry tenderEntry)
        {
            return true;
        }

        private void DoAlternateCurrency(Dictionary<string, decimal> currencies)
        {
        }

        private void DoAlternateCurrencyAmount(ITenderEntry tenderEntry)
        {
        }
        #endregion
    }
}
