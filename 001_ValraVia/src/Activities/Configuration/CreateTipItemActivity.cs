/*
 * An IVoidActivity with a settable item repository and a parameterless Execute that returns
 * nothing.
 */
using System.Data.OleDb;
using ValraVia.Activities.Configuration;
using ValraVia.Activities.Support;
using ValraVia.Data.RMS.Repositories;

namespace ValraVia.Activities.Configuration
{
    public class CreateTipItemActivity : IVoidActivity
    {
        public IItemRepository ItemRepository { get; set; }

        public void Execute()
        {
        }
    }
}
