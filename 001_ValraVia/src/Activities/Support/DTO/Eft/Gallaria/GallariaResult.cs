using ValraVia.Data.Enums;

namespace ValraVia.Activities.Support.DTO.Eft.Gallaria
{
    /// <summary>
    /// Processor result of a Gallaria EMV transaction: the EMV part, the card and the merchant.
    /// </summary>
    public class GallariaResult
    {
        public GallariaEmvResult EmvResult { get; set; }

        public GallariaCard Card { get; set; }

        public string MerchantId { get; set; }

        public GallariaFrequency Frequency { get; set; }
    }
}
