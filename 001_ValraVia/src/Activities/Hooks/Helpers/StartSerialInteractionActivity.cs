/*
 * An IVoidActivity whose Execute and private PrepareSerialInteraction both return immediately with
 * no side effects; the class has no fields, so separate instances behave identically.
 */
using ValraVia.Activities.Support;
using RetailHero.POS.Core.Shared.Contracts.Models;
using System.Windows;
using ValraVia.Activities.Support.DTO.Eft;
using ValraVia.Activities.Support.Enums.Eft;
using System.Runtime.CompilerServices;

namespace ValraVia.Activities.Hooks.Helpers
{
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
