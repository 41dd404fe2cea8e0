/*
 * Carries a request's amounts as text elements. Purchase has no Specified flag, so it is written
 * whenever it is non-null. Gratuity and CashBack are written only when their flags are true.
 */
using System.Xml.Serialization;

namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests {
	public class AmountRequestPart {
		[XmlElement("Purchase")]
		public string Purchase {
			get;
			set;
		}

		[XmlElement("Gratuity")]
		public string Gratuity {
			get;
			set;
		}

		[XmlElement("CashBack")]
		public string CashBack {
			get;
			set;
		}

		#region XmlIgnores

		[XmlIgnore]
		public bool GratuitySpecified {
			get;
			set;
		}

		[XmlIgnore]
		public bool CashBackSpecified {
			get;
			set;
		}

		#endregion
	}
}
