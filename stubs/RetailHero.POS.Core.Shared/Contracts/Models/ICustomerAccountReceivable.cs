// Stand-in for the RetailHero POS host (RetailHero.POS.Core.Shared), written from ValraVia's callers.

namespace RetailHero.POS.Core.Shared.Contracts.Models
{
    /// <summary>
    /// A customer's accounts receivable record.
    /// </summary>
    public interface ICustomerAccountReceivable
    {
    }
}
