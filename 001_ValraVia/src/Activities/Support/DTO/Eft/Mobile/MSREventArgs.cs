using System;

namespace ValraVia.Activities.Support.DTO.Eft.Mobile
{
	/// <summary>
	/// Carries one card read to event handlers. MSRData may be null if it was never assigned.
	/// </summary>
	public class MSREventArgs: EventArgs
	{
		public MSREventArgs(SecureHeadMSRData data, string displayMessage)
		{
			_data = data;
			DisplayMessage = displayMessage;
		}

		public SecureHeadMSRData MSRData { get { return _data; } set { _data = value; } }

		/// <summary>
		/// Status text to show once the read is handled.
		/// </summary>
		public string DisplayMessage { get; set; }

		private SecureHeadMSRData _data;
	}
}
