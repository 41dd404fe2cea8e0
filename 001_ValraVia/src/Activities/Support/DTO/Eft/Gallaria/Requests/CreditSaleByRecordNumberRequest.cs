using System.Xml.Serialization;

namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests {
	public class CreditSaleByRecordNumberRequest : CreditBaseRequest {
		/// <summary>
		/// TranCode is restated on the override, keeping the element name the base class declares.
		/// </summary>
		[XmlElement("TranCode")]
		public override string TransactionCode {
			get;
			set;
		}
	}
}
