/*
 * An IResultActivity<List<string>> that holds a linked list of receipt entries and an
 * EftHandlerResult. Execute returns null, the three StringBuilder helpers each return null rather
 * than the builder passed in, and ValidatePaymentPart returns true for any entries, including
 * null.
 */
using ValraVia.Activities.Support;
using ValraVia.Activities.Support.Models.Eft.Gallaria;
using System.Text;
using System.Collections.Generic;
using ValraVia.Activities.Support.Enums.Eft.Gallaria;
using ValraVia.Activities.Support.Enums.Eft;
using ValraVia.Activities.Support.DTO.Eft;
using ValraVia.Activities.Hooks.Helpers.Receipts;
using ValraVia.Activities.Support.Models.Eft;
using RetailHero.POS.Core.Shared.Contracts.Models;
using RetailHero.POS.Core.Shared;
using System.Runtime.CompilerServices;

namespace ValraVia.Activities.Hooks.Helpers.Receipts
{
	public class MasterReceiptBuilderActivity : IResultActivity<List<string>>
	{
		private LinkedList<GallariaReceiptEntries> receiptsEntries;
		private EftHandlerResult eftHandlerResult;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<string> Execute()
		{
			return null;
		}

		/// <summary>
		/// Takes and returns a StringBuilder, but the value returned is null whatever receiptText
		/// or sb holds.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private StringBuilder FormatReceipt(string receiptText, StringBuilder sb)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private StringBuilder PaymentPart(StringBuilder sb, GallariaReceiptEntries entries)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool ValidatePaymentPart(GallariaReceiptEntries entries)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private StringBuilder DebitEchoBack(StringBuilder sb)
		{
			return null;
		}

		/// <summary>
		/// The getter returns null and the setter ignores its value; the receiptsEntries and
		/// eftHandlerResult fields are not assigned anywhere in this class, so they keep their
		/// default null.
		/// </summary>
		public LinkedList<GallariaReceiptEntries> ReceiptsEntries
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
