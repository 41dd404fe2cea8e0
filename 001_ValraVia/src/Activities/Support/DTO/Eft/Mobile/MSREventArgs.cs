using System;

namespace ValraVia.Activities.Support.DTO.Eft.Mobile
{
	/// <summary>
	/// Carries one card read to event handlers. MSRData may be null if it was never assigned.
	/// </summary>
	public class MSREventArgs: EventArgs
	{
		public SecureHeadMSRData MSRData { get { return _data; } set { _data = value; } }

		private SecureHeadMSRData _data;
	}
}
