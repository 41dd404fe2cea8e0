using System.Text;

namespace ValraVia.Activities.Support.DTO.Eft.Mobile
{
	/// <summary>
	/// Decodes the card data of a SecureHead input report. The report holds: byte 0 the report id
	/// (0x81), bytes 1-2 the length of what follows byte 2 (high byte first), byte 3 the read status
	/// (0 for a good read), byte 13 the card type, and from byte 14 the fields head data, masked
	/// track 2, encrypted track 2 discretionary data, encrypted block and block type, each one
	/// length byte followed by its ASCII text.
	/// </summary>
	public class MSRDataEntity
	{
		public const int ReportId = 0x81;
		public const int StatusIndex = 3;
		public const int FieldsIndex = 14;

		public MSRCardData DecodeEncyrptedCreditCardData(byte[] report)
		{
			return Decode(report);
		}

		public MSRCardData DecodeEncyrptedPINPadDebitCardData(byte[] report)
		{
			return Decode(report);
		}

		public MSRCardData DecodeEncryptedPrivateProprietaryData(byte[] report)
		{
			return Decode(report);
		}

		/// <summary>
		/// The number of report bytes that bytes 1-2 declare after the header.
		/// </summary>
		public static int DeclaredLength(byte[] report)
		{
			return (report[1] << 8) | report[2];
		}

		private static MSRCardData Decode(byte[] report)
		{
			var index = FieldsIndex;
			var cardData = new MSRCardData
			{
				HeadData = ReadField(report, ref index),
				Track2MaskedData = ReadField(report, ref index),
				EncryptedTrack2DiscretionaryData = ReadField(report, ref index),
				EncryptedBlock = ReadField(report, ref index),
				EncryptedBlockType = ReadField(report, ref index)
			};

			// Track 2 after the separator: expiration date (4 digits), then service code (3 digits).
			var separator = cardData.Track2MaskedData.IndexOf('=');
			cardData.IsValid = separator >= 0;
			if (separator >= 0 && cardData.Track2MaskedData.Length >= separator + 8)
			{
				cardData.ExpirationDate = cardData.Track2MaskedData.Substring(separator + 1, 4);
				cardData.ServiceCode = cardData.Track2MaskedData.Substring(separator + 5, 3);
			}

			return cardData;
		}

		private static string ReadField(byte[] report, ref int index)
		{
			if (index >= report.Length)
				return string.Empty;

			var length = report[index];
			var count = System.Math.Min(length, report.Length - index - 1);
			var text = Encoding.ASCII.GetString(report, index + 1, count);
			index += 1 + length;
			return text;
		}
	}
}
