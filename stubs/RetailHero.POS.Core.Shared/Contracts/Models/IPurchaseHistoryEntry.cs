// Stand-in for the RetailHero POS host (RetailHero.POS.Core.Shared), written from ValraVia's callers.

namespace RetailHero.POS.Core.Shared.Contracts.Models
{
    /// <summary>
    /// An entry of a customer's purchase history.
    /// </summary>
    public interface IPurchaseHistoryEntry
    {
    }
}
