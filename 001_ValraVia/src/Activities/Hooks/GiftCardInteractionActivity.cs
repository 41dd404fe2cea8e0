using RetailHero.POS.Core.Shared.Configuration;
using RetailHero.POS.Core.Shared.Contracts.Models;
using RetailHero.POS.Core.Shared.Extensions;
using RetailHero.POS.Core.Shared.Service;
using ValraVia.Common.Core;
using ValraVia.Common.DomainFramework;
using ValraVia.Core.Diagnostics;
using ValraVia.Data.Enums;
using ValraVia.Data.RMS.Enums;
using ValraVia.Activities.Support;
using ValraVia.Activities.Support.Enums.DeviceInteraction;
using ValraVia.Activities.Support.Enums.Eft;
using ValraVia.Activities.Views.Models;
using LineItem = ValraVia.Data.RMS.Models.LineItem;

namespace ValraVia.Activities.Hooks
{
    /// <summary>
    /// Checkout hook for gift cards; Execute always returns true and never starts the gift card
    /// process.
    /// </summary>
    public class GiftCardInteractionActivity : IHookActivity
    {
        public ITransaction Transaction { get; set; }

        public bool Execute()
        {
			return true;
        }

        /// <summary>
        /// Does nothing with the given view model.
        /// </summary>
        private void ExecuteGiftCardProcess(GiftCardConsoleViewModel giftCardViewModel)
        {
        }
    }
}
