using System.Xml.Serialization;

namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests {
	public class CreditSaleByRecordNumberRequest : CreditBaseRequest {
		/// <summary>
		/// TranCode is restated on the override, keeping the element name the base class declares,
		/// and fixed, as the other by-record-number requests fix theirs.
		/// </summary>
		[XmlElement("TranCode")]
		public override string TransactionCode {
			get { return "EMVSaleByRecordNo"; }
			set { }
		}
	}
}
