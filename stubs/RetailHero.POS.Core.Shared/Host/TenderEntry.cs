// Stand-in for the RetailHero POS host (RetailHero.POS.Core.Shared), written from ValraVia's callers.
using RetailHero.POS.Core.Shared.Contracts.Models;

namespace RetailHero.POS.Core.Shared.Host
{
    /// <summary>
    /// A tender line of the host's transaction.
    /// </summary>
    public class TenderEntry : ITenderEntry
    {
        public decimal? Value { get; set; }

        public string EftCardPan { get; set; }

        public int? TenderType { get; set; }

        public int? TenderFunctionCode { get; set; }
    }
}
