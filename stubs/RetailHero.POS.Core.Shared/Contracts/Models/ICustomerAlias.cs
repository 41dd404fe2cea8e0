// Stand-in for the RetailHero POS host (RetailHero.POS.Core.Shared), written from ValraVia's callers.

namespace RetailHero.POS.Core.Shared.Contracts.Models
{
    /// <summary>
    /// An alternative number of a customer.
    /// </summary>
    public interface ICustomerAlias
    {
    }
}
