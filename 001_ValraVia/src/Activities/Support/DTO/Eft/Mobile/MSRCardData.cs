namespace ValraVia.Activities.Support.DTO.Eft.Mobile
{
	/// <summary>
	/// The card data of one swipe on the SecureHead reader, as MSRDataEntity decodes it.
	/// </summary>
	public class MSRCardData
	{
		/// <summary>
		/// True when the swipe gave a masked track 2 with its field separator.
		/// </summary>
		public bool IsValid { get; set; }

		/// <summary>
		/// Track 1 text ('%' start sentinel) followed by the key serial number.
		/// </summary>
		public string HeadData { get; set; }

		public string Track2MaskedData { get; set; }

		public string EncryptedTrack2DiscretionaryData { get; set; }

		/// <summary>
		/// Hexadecimal encrypted block: 32 characters of data followed by the key serial number.
		/// </summary>
		public string EncryptedBlock { get; set; }

		public string EncryptedBlockType { get; set; }

		/// <summary>
		/// The four digits that follow the track 2 field separator.
		/// </summary>
		public string ExpirationDate { get; set; }

		/// <summary>
		/// The three digits that follow the expiration date on track 2.
		/// </summary>
		public string ServiceCode { get; set; }
	}
}
