// Stand-in for the RetailHero POS host (RetailHero.POS.Core.Shared), written from ValraVia's callers.

namespace RetailHero.POS.Core.Shared.Contracts.Models
{
    /// <summary>
    /// A tender applied to the current transaction.
    /// </summary>
    public interface ITenderEntry : IEntry
    {
        decimal? Value { get; }

        /// <summary>
        /// Card number of an EFT tender.
        /// </summary>
        string EftCardPan { get; }

        /// <summary>
        /// ID of the terminal tender used.
        /// </summary>
        int? TenderType { get; }

        /// <summary>
        /// Function code of the tender (the terminal tender's type id).
        /// </summary>
        int? TenderFunctionCode { get; }
    }
}
