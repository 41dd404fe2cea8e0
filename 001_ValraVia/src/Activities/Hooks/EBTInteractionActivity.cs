/*
 * Hook activity over a transaction. CreateEBTInteractionResult builds a
 * RetrieveCardBalanceResponse, and ShowTransactionResult takes the text to display.
 */
using System.Windows;
using RetailHero.POS.Core.Shared.Contracts.Models;
using ValraVia.Activities.Support;
using ValraVia.Activities.Support.DTO.DeviceInteraction;
using ValraVia.Activities.Support.Enums.Eft;
using ValraVia.Activities.Views.Models;

namespace ValraVia.Activities.Hooks
{
    public class EBTInteractionActivity : IHookActivity
    {
        public ITransaction Transaction { get; set; }

        public bool Execute()
        {
			return true;
        }

        private RetrieveCardBalanceResponse CreateEBTInteractionResult()
        {
            return null;
        }

        private void ShowTransactionResult(string displayMessage)
        {
        }
    }
}
