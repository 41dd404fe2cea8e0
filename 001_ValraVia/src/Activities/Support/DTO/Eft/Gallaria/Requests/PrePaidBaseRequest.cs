/*
 * Common XML body of prepaid requests for XmlSerializer, with each subclass supplying how TranCode
 * is stored. Purchase is the amount's wire form, and Amount converts it as invariant-culture text.
 * Port, operator, memo and the nested Account part are written only when their Specified flags are
 * true. The other elements are written whenever they are non-null.
 */
using System.Xml.Serialization;

namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests {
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
		public string InvoiceNo {
			get;
			set;
		}

		[XmlElement("RefNo")]
		public string RefNo {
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
		public string OperatorID {
			get;
			set;
		}

		[XmlElement("Memo")]
		public string Memo {
			get;
			set;
		}

		/// <summary>
		/// The amount as a number; it is sent as the Purchase text.
		/// </summary>
		[XmlIgnore]
		public decimal Amount {
			// A null or empty Purchase reads as 0. Other text is parsed with invariant culture, so
			// "12.50" gives 12.50m.
			get { return string.IsNullOrEmpty(Purchase) ? 0m : decimal.Parse(Purchase, System.Globalization.CultureInfo.InvariantCulture); }
			// The "0.00" format keeps two decimals: 12.5m is stored as "12.50" and 3.456m as
			// "3.46".
			set { Purchase = value.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture); }
		}

		[XmlElement("LaneID")]
		public string LaneId {
			get;
			set;
		}

		/// <summary>
		/// The record number of a stored card, which stands in for the card.
		/// </summary>
		[XmlElement("RecordNo")]
		public string RecordNumber {
			get;
			set;
		}

		[XmlElement("Account")]
		public AccountRequestPart Account {
			get;
			set;
		}

		#region XmlIgnores

		[XmlIgnore]
		public bool PortSpecified {
			get;
			set;
		}

		[XmlIgnore]
		public bool OperatorIDSpecified {
			get;
			set;
		}

		[XmlIgnore]
		public bool MemoSpecified {
			get;
			set;
		}

		[XmlIgnore]
		public bool AccountSpecified {
			get;
			set;
		}

		#endregion
	}
}
