// Stand-in for the RetailHero POS host (RetailHero.POS.Core.Shared), written from ValraVia's callers.

namespace RetailHero.POS.Core.Shared.Enumerations
{
    /// <summary>
    /// The kind of a completed transaction.
    /// </summary>
    public enum TransactionType
    {
    }
}
