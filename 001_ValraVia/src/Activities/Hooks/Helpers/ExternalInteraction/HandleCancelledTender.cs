/*
 * An IVoidActivity holding an ITransaction field; Execute and its two private helpers return
 * without doing anything, and the Transaction property neither reads nor writes that field.
 */
using ValraVia.Activities.Support;
using ValraVia.Activities.Support.DTO.Eft;
using RetailHero.POS.Core.Shared.Contracts.Models;
using ValraVia.Activities.Support.Enums.Eft;
using System.Runtime.CompilerServices;

namespace ValraVia.Activities.Hooks.Helpers.ExternalInteraction
{
    /// <summary>
    /// Handles the cancelled tender collection by setting various variables that drive conditions and behaviors.
    /// </summary>
    public class HandleCancelledTender : IVoidActivity
    {
        private ITransaction transaction;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Execute()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleCancelledResults()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateCancelledState()
        {
        }

        /// <summary>
        /// The getter returns null on every call and the setter discards its value, so setting
        /// Transaction has no effect on later reads or on the private transaction field.
        /// </summary>
        public ITransaction Transaction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }
    }
}
