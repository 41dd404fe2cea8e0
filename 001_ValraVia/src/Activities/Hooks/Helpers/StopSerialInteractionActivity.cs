using ValraVia.Activities.Support;
using RetailHero.POS.Core.Shared.Contracts.Models;
using System.Windows;
using ValraVia.Activities.Support.DTO.Eft;
using ValraVia.Activities.Support.Enums.Eft;
using ValraVia.Activities.Support.DTO.Collections;
using ValraVia.Activities.Support.Services;
using RetailHero.POS.Core.Shared;
using ValraVia.ServiceManager;
using ValraVia.Hooks;
using ValraVia.Activities.Hooks.Helpers.Receipts;
using ValraVia.Activities.Support.XmlSerializer;
using ValraVia.Activities.Support.Locks;
using ValraVia.Activities.Support.Providers;
using ValraVia.Activities.Support.Enums.Hardware;
using ValraVia.Activities.Support.Models.Tender;
using ValraVia.Activities.Support.Config;
using ValraVia.APIAPI.Models;
using ValraVia.Activities.Support.Models.Exceptions;
using ValraVia.CommsState;
using System.Runtime.CompilerServices;

namespace ValraVia.Activities.Hooks.Helpers
{
	/// <summary>
	/// Closes the serial terminal session, resetting timers and then updating register receipts and
	/// locks.
	/// </summary>
	public class StopSerialInteractionActivity : IVoidActivity
	{
		/// <summary>
		/// Count kept across Execute calls on the same instance.
		/// </summary>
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
