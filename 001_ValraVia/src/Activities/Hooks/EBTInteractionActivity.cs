using System.Windows;
using RetailHero.POS.Core.Shared.Configuration;
using RetailHero.POS.Core.Shared.Contracts.Models;
using RetailHero.POS.Core.Shared.Extensions;
using RetailHero.POS.Core.Shared.Service;
using ValraVia.Common.Core;
using ValraVia.Common.DomainFramework;
using ValraVia.Common.Resources;
using ValraVia.Core.Diagnostics;
using ValraVia.Activities.Customizations.Views;
using ValraVia.Activities.Support;
using ValraVia.Activities.Support.DTO.DeviceInteraction;
using ValraVia.Activities.Support.DTO.Eft.Mapping.Gallaria;
using ValraVia.Activities.Support.Enums.Eft;
using ValraVia.Activities.Support.Helpers;
using ValraVia.Activities.Views.Models;

namespace ValraVia.Activities.Hooks
{
    /// <summary>
    /// Checkout hook for EBT cards; Execute always returns true and shows nothing.
    /// </summary>
    public class EBTInteractionActivity : IHookActivity
    {
        public ITransaction Transaction { get; set; }

        public bool Execute()
        {
			return true;
        }

        /// <summary>
        /// Always null, so no balance response is built.
        /// </summary>
        private RetrieveCardBalanceResponse CreateEBTInteractionResult()
        {
            return null;
        }

        private void ShowTransactionResult(string displayMessage)
        {
        }
    }
}
