// Stand-in for the RetailHero POS host (RetailHero.POS.Core.Shared), written from ValraVia's callers.

namespace RetailHero.POS.Core.Shared.Contracts.Models
{
    /// <summary>
    /// A tender line of the transaction, with the details an extension keeps on it.
    /// </summary>
    public interface ILineItem
    {
        int Id { get; }

        /// <summary>
        /// Extension data kept on the line; null when there is none.
        /// </summary>
        object TenderInformation { get; set; }

        ITenderType TenderType { get; }
    }
}
