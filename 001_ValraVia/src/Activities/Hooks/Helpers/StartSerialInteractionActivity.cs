using ValraVia.Activities.Support;
using RetailHero.POS.Core.Shared.Contracts.Models;
using System.Windows;
using ValraVia.Activities.APIService.Models.DTO;
using ValraVia.Activities.Support.Models.API.DTO;
using ValraVia.Activities.Support.DTO.Settings;
using ValraVia.Hooks;
using ValraVia.Activities.Support.Locks;
using ValraVia.Activities.Support.DTO.Eft;
using ValraVia.Activities.Support.Enums.Eft;
using ValraVia.Activities.Support.Providers;
using ValraVia.Activities.Support.Enums.Hardware;
using System.Runtime.CompilerServices;

namespace ValraVia.Activities.Hooks.Helpers
{
    /// <summary>
    /// Opens the serial terminal session; PrepareSerialInteraction sets up state before the session
    /// starts.
    /// </summary>
    public class StartSerialInteractionActivity : IVoidActivity
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Execute()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PrepareSerialInteraction()
        {
        }
    }
}
