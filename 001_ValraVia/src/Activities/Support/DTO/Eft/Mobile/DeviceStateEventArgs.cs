/*
 * Event data carrying one integer device state, zero until assigned.
 */
using System;

namespace ValraVia.Activities.Support.DTO.Eft.Mobile
{
	public class DeviceStateEventArgs : EventArgs
	{
		public int DeviceState { get { return _state; } set { _state = value; } }
		private int _state;
	}
}
