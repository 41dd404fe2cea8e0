using System;
using ValraVia.Activities.Support.DTO.Configuration;

namespace ValraVia.Data.Extensions
{
    /// <summary>
    /// Questions asked of a configured tender. A missing tender (null) answers no to all of them.
    /// </summary>
    public static class TenderExtensions
    {
        /// <summary>The tender is the one the host's tender entry names by its function code.</summary>
        public static bool MatchesFunctionCode(this Tender tender, int? functionCode)
        {
            return tender != null && functionCode.HasValue && tender.TenderType == functionCode.Value;
        }

        /// <summary>
        /// The tender stands for a card network as a whole, so one tender entry's EFT result may
        /// come from several requests.
        /// </summary>
        public static bool IsEftResultAsMultipleRequests(this Tender tender)
        {
            return tender.IsGenericVisa() || tender.IsGenericMastercard() || tender.IsGenericAmex();
        }

        public static bool IsGenericVisa(this Tender tender) => HasCode(tender, "VISA");

        public static bool IsGenericMastercard(this Tender tender) => HasCode(tender, "MC") || HasCode(tender, "MASTERCARD");

        public static bool IsGenericAmex(this Tender tender) => HasCode(tender, "AMEX");

        private static bool HasCode(Tender tender, string code)
        {
            return tender != null && string.Equals(tender.Code, code, StringComparison.OrdinalIgnoreCase);
        }
    }
}
