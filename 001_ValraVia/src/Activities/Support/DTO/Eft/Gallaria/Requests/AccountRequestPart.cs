/*
 * Holds a request's card account fields for XmlSerializer. Each element here is written only when
 * its paired Specified flag is true, so a caller must set both the value and the flag.
 */
using System.Xml.Serialization;

namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests {
	public class AccountRequestPart {
		[XmlElement("AcctNo")]
		public string AccountNumber {
			get;
			set;
		}

		[XmlElement("Track2")]
		public string TrackTwo {
			get;
			set;
		}

		[XmlElement("ExpDate")]
		public string ExpDate {
			get;
			set;
		}

		[XmlElement("EncryptedBlock")]
		public string EncryptedBlock {
			get;
			set;
		}

		[XmlElement("EncryptedKey")]
		public string EncryptedKey {
			get;
			set;
		}

		#region XmlIgnores

		/// <summary>
		/// XmlSerializer treats a bool named after a member plus Specified as that member's write
		/// switch. All five default to false and are set true when the element is read back.
		/// </summary>
		[XmlIgnore]
		public bool AccountNumberSpecified {
			get;
			set;
		}

		[XmlIgnore]
		public bool TrackTwoSpecified {
			get;
			set;
		}

		[XmlIgnore]
		public bool ExpDateSpecified {
			get;
			set;
		}

		[XmlIgnore]
		public bool EncryptedBlockSpecified {
			get;
			set;
		}

		[XmlIgnore]
		public bool EncryptedKeySpecified {
			get;
			set;
		}

		#endregion
	}
}
