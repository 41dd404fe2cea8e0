// Stand-in for the RetailHero POS host (RetailHero.POS.Core.Shared), written from ValraVia's callers.

namespace RetailHero.POS.Core.Shared.Contracts.Models
{
    /// <summary>
    /// The cashier signed on to the register.
    /// </summary>
    public interface ICashier
    {
    }
}
