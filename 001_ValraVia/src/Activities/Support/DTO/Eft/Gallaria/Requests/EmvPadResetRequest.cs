/*
 * Builds the XML body of a pad reset request for XmlSerializer. Host, merchant, terminal,
 * transaction code, device, port name and sequence number are written whenever they are non-null.
 * The network port, operator, user trace and memo need their Specified flags set first.
 * TransactionCode is an ordinary settable property here, so the caller must supply it.
 */
using System.Xml.Serialization;

namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests {
	public class EmvPadResetRequest {
		[XmlElement("HostOrIP")]
		public string Host {
			get;
			set;
		}

		[XmlElement("MerchantID")]
		public string MerchantId {
			get;
			set;
		}

		[XmlElement("TerminalID")]
		public string TerminalId {
			get;
			set;
		}

		[XmlElement("TranCode")]
		public string TransactionCode {
			get;
			set;
		}

		[XmlElement("SecureDevice")]
		public string SecureDeviceLabel {
			get;
			set;
		}

		[XmlElement("ComPort")]
		public string DeviceComPort {
			get;
			set;
		}

		[XmlElement("SequenceNo")]
		public string SequenceNumber {
			get;
			set;
		}

		[XmlElement("IpPort")]
		public string Port {
			get;
			set;
		}

		[XmlElement("OperatorID")]
		public string OperatorId {
			get;
			set;
		}

		[XmlElement("UserTrace")]
		public string UserTrace {
			get;
			set;
		}

		[XmlElement("Memo")]
		public string Memo {
			get;
			set;
		}
		
		#region XmlIgnores

		/// <summary>
		/// Each flag defaults to false, so a Port value set without PortSpecified never reaches the
		/// XML.
		/// </summary>
		[XmlIgnore]
		public bool PortSpecified {
			get;
			set;
		}

		[XmlIgnore]
		public bool OperatorIdSpecified {
			get;
			set;
		}

		[XmlIgnore]
		public bool UserTraceSpecified {
			get;
			set;
		}

		[XmlIgnore]
		public bool MemoSpecified {
			get;
			set;
		}

		#endregion
	}
}
