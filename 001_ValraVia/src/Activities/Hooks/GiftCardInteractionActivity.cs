/*
 * Hook activity over a transaction whose gift-card work runs in ExecuteGiftCardProcess, which
 * receives a GiftCardConsoleViewModel to work with.
 */
using RetailHero.POS.Core.Shared.Contracts.Models;
using ValraVia.Data.Enums;
using ValraVia.Activities.Support;
using ValraVia.Activities.Support.Enums.DeviceInteraction;
using ValraVia.Activities.Support.Enums.Eft;
using ValraVia.Activities.Views.Models;

namespace ValraVia.Activities.Hooks
{
    public class GiftCardInteractionActivity : IHookActivity
    {
        public ITransaction Transaction { get; set; }

        public bool Execute()
        {
			return true;
        }

        private void ExecuteGiftCardProcess(GiftCardConsoleViewModel giftCardViewModel)
        {
        }
    }
}
