/*
 * An IResultActivity<string> configured through two flags and a GallariaReceiptEntries value.
 * Execute returns null, and EchoBack, AddMapping and Add each return null in place of the builder
 * they receive.
 */
using ValraVia.Activities.Support;
using ValraVia.Activities.Support.Models.Eft.Gallaria;
using System.Text;
using ValraVia.Activities.Support.Enums.Eft.Gallaria;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace ValraVia.Activities.Hooks.Helpers.Receipts
{
	public class ReceiptPaymentPartBuilderActivity : IResultActivity<string>
	{
		private bool includeMerchantId;
		private bool includeTenderDetails;
		private GallariaReceiptEntries gallariaReceiptEntries;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string Execute()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private StringBuilder EchoBack(StringBuilder sb)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private StringBuilder AddMapping(StringBuilder sb)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private StringBuilder Add(GallariaReceiptEntryType entryType, StringBuilder sb, int width)
		{
			return null;
		}

		/// <summary>
		/// Returns null, not an empty sequence, so a foreach over it throws NullReferenceException.
		/// </summary>
		private IEnumerable<GallariaReceiptEntryType> OrderedReceiptEntryTypes
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Both boolean getters return true on every read and their setters discard the value, so
		/// assigning false to IncludeMerchantId or IncludeTenderDetails cannot be observed through
		/// the properties.
		/// </summary>
		public bool IncludeMerchantId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public bool IncludeTenderDetails
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public GallariaReceiptEntries GallariaReceiptEntries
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
