/*
 * Holds receipt text per receipt entry type in a dictionary supplied through ReceiptEntries, and
 * also serves as an equality comparer for its own type. SetEntry only rewrites types already
 * present as keys, so the supplied dictionary decides which entries exist. Equals and GetHashCode
 * both walk every enum value and treat a missing, null or empty entry alike. Two objects that
 * differ only in that respect therefore compare equal and hash the same.
 */
using System;
using System.Collections.Generic;

using ValraVia.Activities.Support.Enums.Eft.Gallaria;

namespace ValraVia.Activities.Support.Models.Eft.Gallaria
{
	public class GallariaReceiptEntries : IEqualityComparer<GallariaReceiptEntries>
	{
		private Dictionary<GallariaReceiptEntryType, string> _receiptEntries;

		public bool IsNotEmpty()
		{
			return ( this._receiptEntries != null )
				? ( this._receiptEntries.Count > 0 )
				: false;
		}

		public bool EntryExists( GallariaReceiptEntryType gallariaReceiptEntryType )
		{
			// A key holding null or an empty string counts as absent; unlike IsNotEmpty, this
			// needs ReceiptEntries to be set.
			return ( ( this._receiptEntries.ContainsKey( gallariaReceiptEntryType ) )
					&& ( !String.IsNullOrEmpty( this._receiptEntries[ gallariaReceiptEntryType ] ) ) )
				? true
				: false;
		}

		public string GetEntryValue( GallariaReceiptEntryType gallariaReceiptEntryType )
		{
			return ( this._receiptEntries.ContainsKey( gallariaReceiptEntryType ) )
				? this._receiptEntries[ gallariaReceiptEntryType ]
				: String.Empty;
		}

		public GallariaReceiptEntries SetEntry( GallariaReceiptEntryType gallariaReceiptEntryType, String entryValue )
		{
			// A type that is not already a key is ignored, not added; returning this lets calls
			// chain, as in entries.SetEntry(a, x).SetEntry(b, y).
			if ( this._receiptEntries.ContainsKey( gallariaReceiptEntryType ) )
			{
				this._receiptEntries[ gallariaReceiptEntryType ] = entryValue;
			}

			return this;
		}

		public bool Equals( GallariaReceiptEntries gallariaReceiptEntriesOne, GallariaReceiptEntries gallariaReceiptEntriesTwo )
		{
			if ( gallariaReceiptEntriesOne == null && gallariaReceiptEntriesTwo == null )
				return true;

			if ( gallariaReceiptEntriesOne == null || gallariaReceiptEntriesTwo == null )
				return false;

			bool entriesMatch = true;

			string entryValueOne, entryValueTwo;
			foreach ( GallariaReceiptEntryType entryType in Enum.GetValues( typeof( GallariaReceiptEntryType ) ) )
			{
				entryValueOne = gallariaReceiptEntriesOne.EntryExists( entryType ) ? gallariaReceiptEntriesOne.GetEntryValue( entryType ) : null;
				entryValueTwo = gallariaReceiptEntriesTwo.EntryExists( entryType ) ? gallariaReceiptEntriesTwo.GetEntryValue( entryType ) : null;

				if ( entryValueOne == null && entryValueTwo == null )
					continue;
				else if ( entryValueOne == null || entryValueTwo == null )
				{
					entriesMatch = false;
					break;
				}

				if ( !entryValueOne.Equals( entryValueTwo ) )
				{
					entriesMatch = false;
					break;
				}
			}

			return entriesMatch;
		}

		public int GetHashCode( GallariaReceiptEntries gallariaReceiptEntries )
		{
			if ( gallariaReceiptEntries == null || gallariaReceiptEntries.ReceiptEntries == null )
				return 0;

			var hashCode = 0;
			foreach ( GallariaReceiptEntryType entryType in Enum.GetValues( typeof( GallariaReceiptEntryType ) ) )
			{
				// Missing and null values hash as String.Empty, which keeps this consistent with
				// Equals; with two types hashing to h1 and h2, the result is (h1 * 397) ^ h2.
				hashCode = ( hashCode * 397 ) ^ ( gallariaReceiptEntries.GetEntryValue( entryType ) ?? String.Empty ).GetHashCode();
			}

			return hashCode;
		}

		public Dictionary<GallariaReceiptEntryType, string> ReceiptEntries
		{
			get
			{
				return _receiptEntries;
			}
			set
			{
				_receiptEntries = value;
			}
		}
	}
}
