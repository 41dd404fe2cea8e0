// Stand-in for the RetailHero POS host (RetailHero.POS.Core.Shared), written from ValraVia's callers.

namespace RetailHero.POS.Core.Shared.Contracts.Models
{
    /// <summary>
    /// An entry of the transaction that the host's activities work on.
    /// </summary>
    public interface IEntry
    {
    }
}
