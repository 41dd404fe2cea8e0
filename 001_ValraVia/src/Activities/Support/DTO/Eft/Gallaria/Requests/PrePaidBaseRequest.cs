using System.Xml.Serialization;

namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests {
	/// <summary>
	/// Base for prepaid card requests. Each subclass must override TransactionCode and repeat its
	/// XmlElement so the serializer still writes it as TranCode.
	/// </summary>
	public abstract class PrePaidBaseRequest {
		[XmlElement("TranCode")]
		public abstract string TransactionCode {
			get;
			set;
		}

		[XmlElement("MerchantID")]
		public string MerchantId {
			get;
			set;
		}

		[XmlElement("TranType")]
		public string TransactionType {
			get;
			set;
		}

		[XmlElement("InvoiceNo")]
		public string InvoiceNumber {
			get;
			set;
		}

		[XmlElement("RefNo")]
		public string ReferenceNumber {
			get;
			set;
		}

		[XmlElement("Purchase")]
		public string Purchase {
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

		[XmlElement("Memo")]
		public string Memo {
			get;
			set;
		}

		[XmlElement("Account")]
		public AccountRequestPart Account {
			get;
			set;
		}

		#region XmlIgnores

		/// <summary>
		/// XmlSerializer writes Port only when this flag is true, so set it whenever IpPort must
		/// appear.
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
		public bool MemoSpecified {
			get;
			set;
		}

		/// <summary>
		/// Account is left out of the XML unless this is true, even when Account is not null.
		/// </summary>
		[XmlIgnore]
		public bool AccountSpecified {
			get;
			set;
		}

		#endregion
	}
}
