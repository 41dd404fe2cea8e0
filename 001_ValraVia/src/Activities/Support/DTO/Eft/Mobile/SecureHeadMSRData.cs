namespace ValraVia.Activities.Support.DTO.Eft.Mobile
{
	/// <summary>
	/// Reader output per track in encrypted, masked and hashed forms, with a validity flag for each
	/// track.
	/// </summary>
	public class SecureHeadMSRData
	{
		public string Track1Encrypted { get; set; }

		public string Track2Encrypted { get; set; }

		public string Track3Encrypted { get; set; }

		public string Track1Masked { get; set; }

		public string Track2Masked { get; set; }

		public string Track3Masked { get; set; }

		public string Track1Hashed { get; set; }

		public string Track2Hashed { get; set; }

		public string Track3Hashed { get; set; }

		public bool Track1Valid { get; set; }

		public bool Track2Valid { get; set; }

		public bool Track3Valid { get; set; }

		public string AllEncryptedTracks { get; set; }

		/// <summary>
		/// Key serial number that goes with the encrypted track data.
		/// </summary>
		public string KSN { get; set; }

		public string AcccountNumber { get; set; }

		public string Bin { get; set; }

		public string Expiration { get; set; }

		/// <summary>
		/// Card data of a credit swipe; an empty, invalid block for other swipes.
		/// </summary>
		public MSRCardData CreditCardData { get; set; } = new MSRCardData();

		/// <summary>
		/// Card data of a debit swipe; an empty, invalid block for other swipes.
		/// </summary>
		public MSRCardData DebitCardData { get; set; } = new MSRCardData();

		/// <summary>
		/// Card data of a gift (private label) swipe; an empty, invalid block for other swipes.
		/// </summary>
		public MSRCardData GiftCardData { get; set; } = new MSRCardData();
	}
}
