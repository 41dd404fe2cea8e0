using ValraVia.Data.Enums;

namespace ValraVia.Activities.Support.DTO.Eft.Gallaria
{
    /// <summary>
    /// Card part of a Gallaria result.
    /// </summary>
    public class GallariaCard
    {
        public GallariaCardType Type { get; set; }

        public string CardNumber { get; set; }

        /// <summary>
        /// Card number with masking and separators removed.
        /// </summary>
        public string RefinedCardNumber { get; set; }

        public string CardholderName { get; set; }

        public string ExpireDate { get; set; }
    }
}
