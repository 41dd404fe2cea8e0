/*
 * Hook activity that holds a transaction and a tender entry set by its caller and returns true
 * from Execute. Neither stored value affects the result, so any combination of null or populated
 * values gives true.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using ValraVia.Activities.Support;
using ValraVia.Activities.Support.AttributeMetadata;
using ValraVia.Activities.Support.DTO.Configuration;
using ValraVia.Activities.Support.DTO;
using ValraVia.Activities.Support.DTO.Eft;
using ValraVia.Activities.Views;
using ValraVia.Data.RMS.Repositories;

using RetailHero.POS.Core.Shared.Contracts.Models;
using RetailHero.POS.Core.Shared.Services;
using RetailHero.POS.Core.Shared.Enumerations;

namespace ValraVia.Activities.Hooks
{
    [Serializable]
    public class TenderEndActivity : IHookActivity, IHookContainerActivity, IResultActivity<bool>
    {
        private ITransaction transaction;
        private ITenderEntry tenderEntry;

        public bool Execute()
        {
            return true;
        }

        /// <summary>
        /// Returns true for any pair of lists, including empty or null ones, since it reads neither
        /// parameter.
        /// </summary>
        private bool VerifyTenderAmounts(LinkedList<ITenderEntry> tenderEntries, LinkedList<EftRequest> eftRequests)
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

        /// <summary>
        /// Like Transaction, this is a direct pass-through to its own backing field. The two
        /// properties are independent and can be set in either order.
        /// </summary>
        public ITenderEntry TenderEntry
        {
            get
            {
                return tenderEntry;
            }
            set
            {
                tenderEntry = value;
            }
        }
    }
}
