using ValraVia.Data.Enums;

namespace ValraVia.Activities.Support.DTO.Eft.Gallaria
{
    /// <summary>
    /// EMV part of a Gallaria result.
    /// </summary>
    public class GallariaEmvResult
    {
        public GallariaTransactionCode TransactionCode { get; set; }

        public string AuthCode { get; set; }

        public ResponseMessage ResponseMessage { get; set; }
    }
}
