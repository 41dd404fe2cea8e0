/*
 * An IVoidActivity holding a transaction and an EftHandlerResult; Execute and the private profile,
 * pending-payment and transaction-number update steps perform no work, and RemoveEscapeSequences
 * returns null for any text.
 */
using ValraVia.Activities.Support;
using ValraVia.Activities.Support.Enums.Eft;
using ValraVia.Activities.Support.Enums.Eft.Gallaria;
using ValraVia.Activities.Support.DTO.Eft;
using RetailHero.POS.Core.Shared.Contracts.Models;
using System.Collections.Generic;
using RetailHero.POS.Core.Shared;
using ValraVia.Activities.Hooks.Helpers.Receipts;
using ValraVia.Activities.Support.Models.Eft;
using System.Runtime.CompilerServices;

namespace ValraVia.Activities.Hooks.Helpers
{
	public class UpdateGlobalVariablesWithResultsActivity : IVoidActivity
	{
		private ITransaction transaction;
		private EftHandlerResult eftHandlerResult;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Execute()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateLocalProfileWithLastOperation()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdatePendingPaymentElse(List<string> receiptLines)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdatePendingPayment(List<string> receiptLines)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateLastTranNumber()
		{
		}

		/// <summary>
		/// Returns null rather than the input or an empty string, for any text including null or
		/// empty.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string RemoveEscapeSequences(string text)
		{
			return null;
		}

		/// <summary>
		/// The getters on both properties return null and the setters discard their value, leaving
		/// the private transaction and eftHandlerResult fields at their default null.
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

		public EftHandlerResult EftHandlerResult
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
