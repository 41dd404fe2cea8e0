/*
 * A concrete prepaid request whose transaction code is an ordinary value the caller must set
 * before serializing.
 */
using System.Xml.Serialization;

namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests {
	public class PrePaidBalanceRequest : PrePaidBaseRequest {
		[XmlElement("TranCode")]
		public override string TransactionCode {
			get;
			set;
		}
	}
}
