// Stand-in for the RetailHero POS host (RetailHero.POS.Core.Shared), written from ValraVia's callers.

namespace RetailHero.POS.Core.Shared.Contracts.Models
{
    /// <summary>
    /// A customer of the store.
    /// </summary>
    public interface ICustomer
    {
        /// <summary>
        /// The customer's record number in the store database.
        /// </summary>
        int ID { get; }
    }
}
