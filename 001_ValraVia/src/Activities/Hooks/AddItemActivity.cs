/*
 * Hook activity configured through three properties, a transaction, a transaction item and a
 * LineDisplayAction, and run through the bool Execute of IHookActivity.
 */
using RetailHero.POS.Core.Shared.Contracts.Models;
using ValraVia.Activities.Support;
using ValraVia.Activities.Support.Enums.DeviceInteraction;

namespace ValraVia.Activities.Hooks
{
    public class AddItemActivity : IHookActivity
    {
        public ITransaction Transaction { get; set; }

        public ITransactionItem Item { get; set; }

        public LineDisplayAction DisplayAction { get; set; }

        public bool Execute()
        {
			return true;
        }
    }
}
