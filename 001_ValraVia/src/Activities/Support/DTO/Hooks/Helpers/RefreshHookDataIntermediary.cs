/*
 * Holds, for the whole process, the lines waiting to be shown, two string-keyed lookups, a display
 * line counter and two flags, all reached only through Instance. The queue methods pass straight
 * through to LineItemToDisplayQueue. Both flags start false, and StartSendCommand and
 * StopSendCommand set and clear the same flag as CommandStarted.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;

using ValraVia.Activities.Support.Models;
using ValraVia.Activities.Support.DTO;
using ValraVia.Activities.Support.Collection;

using RetailHero.POS.Core.Shared;

namespace ValraVia.Activities.Support.DTO.Hooks.Helpers
{
	public class RefreshHookDataIntermediary
	{
		/// <summary>
		/// Public field, so outside code can swap out the queue that every queue method below works
		/// on.
		/// </summary>
		public FixedSizeQueue<TransactionEntryDisplay> LineItemToDisplayQueue;

		private int _lineCounter;

		/// <summary>
		/// Built once during type initialisation; because the constructor is private, every caller
		/// of Instance shares this one object.
		/// </summary>
		private static RefreshHookDataIntermediary _instance = new RefreshHookDataIntermediary();

		private Dictionary<string, TransactionEntryDisplay> _posItemsLookup;
		private Dictionary<string, Guid> _posItemEntryGuidLookup;

		private int _refreshCounter;

		private bool _commandStarted = false;
		private bool _posItemAdded = false;

		public Dictionary<string, TransactionEntryDisplay> PosItemsLookup
		{
			get
			{
				return _posItemsLookup;
			}
			set
			{
				_posItemsLookup = value;
			}
		}

		public Dictionary<string, Guid> PosItemEntryGuidLookup
		{
			get
			{
				return _posItemEntryGuidLookup;
			}
			set
			{
				_posItemEntryGuidLookup = value;
			}
		}

		public int DisplayLineCounter
		{
			get
			{
				return _lineCounter;
			}
			set
			{
				_lineCounter = value;
			}
		}

		public bool CommandStarted
		{
			get
			{
				return _commandStarted;
			}
			set
			{
				if ( _commandStarted != value )
				{
					_commandStarted = value;
				}
			}
		}

		public bool NewItemAdded
		{
			get
			{
				return _posItemAdded;
			}
			set
			{
				if ( _posItemAdded != value ) {
					_posItemAdded = value;
				}
			}
		}

		public void AddDisplayItem( TransactionEntryDisplay line )
		{
			this.LineItemToDisplayQueue.Enqueue( line );
		}

		public TransactionEntryDisplay RemoveDisplayItem()
		{
			// What Dequeue does on an empty queue is decided by FixedSizeQueue.
			return this.LineItemToDisplayQueue.Dequeue();
		}

		public void ClearDisplayItem()
		{
			this.LineItemToDisplayQueue.Clear();
		}

		public int DisplayQueueCount()
		{
			return this.LineItemToDisplayQueue.Count;
		}

		public void StartSendCommand()
		{
			this._commandStarted = true;
		}

		public void StopSendCommand()
		{
			this._commandStarted = false;
		}

		private RefreshHookDataIntermediary()
		{
			// Both lookups start empty rather than null, and the line counter starts at zero; only
			// the setters can later replace or null them.
			this.LineItemToDisplayQueue = new FixedSizeQueue<TransactionEntryDisplay>();
			this._lineCounter = 0;
			this._posItemsLookup = new Dictionary<string, TransactionEntryDisplay>();
			this._posItemEntryGuidLookup = new Dictionary<string, Guid>();
		}

		public static RefreshHookDataIntermediary Instance
		{
			get
			{
				return _instance;
			}
		}
	}

}
