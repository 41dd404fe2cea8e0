// Stand-in for the RetailHero POS host (RetailHero.POS.Core.Shared), written from ValraVia's callers.

namespace RetailHero.POS.Core.Shared.Enumerations
{
    /// <summary>
    /// State of the register's transaction.
    /// </summary>
    public enum TransactionState
    {
        Activatable
    }
}
