/*
 * Plain data holders for a Gallaria payment: one class carries five decimal amounts with matching
 * IsSet flags, and the other carries six string values named by short codes.
 */
namespace ValraVia.Activities.Support.DTO.Eft.Gallaria
{
	public class GallariaAmount
	{
		public decimal Purchase { get; set; }

		public decimal Authorize { get; set; }

		public decimal CashBack { get; set; }

		public decimal Gratuity { get; set; }

		public decimal Balance { get; set; }

		/// <summary>
		/// The IsSet flags have private setters, so only code inside this class can change them.
		/// </summary>
		public bool PurchaseIsSet { get; private set; }

		public bool AuthorizeIsSet { get; private set; }

		public bool CashBackIsSet { get; private set; }

		public bool GratuityIsSet { get; private set; }

		public bool BalanceIsSet { get; private set; }
	}

	public class GallariaApplicationData
	{
		public string AID { get; set; }

		public string TVR { get; set; }

		public string IAD { get; set; }

		public string TSI { get; set; }

		public string ARC { get; set; }

		public string CVM { get; set; }
	}
}
