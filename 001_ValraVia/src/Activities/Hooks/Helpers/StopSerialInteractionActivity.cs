/*
 * An IVoidActivity with one private int counter, which starts at zero; Execute, ResetTimers and
 * UpdateRegisterReceiptsAndLocks all return without effects, and none of them reads or changes
 * counter.
 */
using ValraVia.Activities.Support;
using RetailHero.POS.Core.Shared.Contracts.Models;
using System.Windows;
using ValraVia.Activities.Support.DTO.Eft;
using ValraVia.Activities.Support.Enums.Eft;
using RetailHero.POS.Core.Shared;
using ValraVia.Activities.Hooks.Helpers.Receipts;
using System.Runtime.CompilerServices;

namespace ValraVia.Activities.Hooks.Helpers
{
	public class StopSerialInteractionActivity : IVoidActivity
	{
		private int counter;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Execute()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ResetTimers()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateRegisterReceiptsAndLocks()
		{
		}
	}
}
