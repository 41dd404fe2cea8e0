// Stand-in for the RetailHero POS host (RetailHero.POS.Core.Shared), written from ValraVia's callers.

namespace RetailHero.POS.Core.Shared.Contracts.Models
{
    /// <summary>
    /// How the transaction's totals are worked out: Normal recalculates, None leaves them as they are.
    /// </summary>
    public enum CalculationMode
    {
        Normal,
        None
    }
}
