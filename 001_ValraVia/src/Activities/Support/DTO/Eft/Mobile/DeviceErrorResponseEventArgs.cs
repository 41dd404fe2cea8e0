/*
 * Event data carrying a caption and a device error response text; the constructor fills both, and
 * either can be replaced later through its setter.
 */
using System;

namespace ValraVia.Activities.Support.DTO.Eft.Mobile
{
	public class DeviceErrorResponseEventArgs : System.EventArgs
	{
		public DeviceErrorResponseEventArgs(String caption, String deviceErrorResponse)
		{
			Caption = caption;
			_response = deviceErrorResponse;
		}

		/// <summary>
		/// Short title of the error.
		/// </summary>
		public String Caption { get; set; }

		public String DeviceErrorResponse { get { return _response; } set { _response = value; } }
		private String _response;
	}
}
