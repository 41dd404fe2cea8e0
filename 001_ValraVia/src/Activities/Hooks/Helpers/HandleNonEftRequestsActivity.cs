/*
 * An IResultActivity<EftHandlerResult> that keeps a result, a transaction and a tender entry in
 * private fields. Execute returns null, and the private checks for supported tender, void request,
 * offline request and STSCOMMSTATUSOK each return true. The Voided and OfflineAmountChanged steps
 * perform no work.
 */
using ValraVia.Activities.Support;
using RetailHero.POS.Core.Shared.Contracts.Models;
using ValraVia.Activities.Support.Enums.Eft;
using ValraVia.Activities.Support.DTO.Eft;
using System.Runtime.CompilerServices;

namespace ValraVia.Activities.Hooks.Helpers
{
	/// <summary>
	/// Handles requests that are not Debit or Credit tenders.
	/// </summary>
	public class HandleNonEftRequestsActivity : IResultActivity<EftHandlerResult>
	{
		private EftHandlerResult eftHandlerResult;
		private ITransaction transaction;
		private ITenderEntry tenderEntry;

		/// <summary>
		/// Returns null for every input, so anything consuming this activity's result has to allow
		/// for null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public EftHandlerResult Execute()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsSupportedTender()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsVoidRequest()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Voided()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OfflineAmountChanged()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool STSCOMMSTATUSOK()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsOfflineRequest()
		{
			return true;
		}

		/// <summary>
		/// None of the three public properties touches its backing field: each getter returns null
		/// and each setter discards the value, so values assigned before Execute are not visible to
		/// it.
		/// </summary>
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

		public ITenderEntry TenderEntry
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
