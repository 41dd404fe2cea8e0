// Stand-in for the RetailHero POS host (RetailHero.POS.Core.Shared), written from ValraVia's callers.

namespace RetailHero.POS.Core.Shared.Contracts
{
    /// <summary>
    /// Host activities a transaction can be asked to do.
    /// </summary>
    public enum ActivityCode
    {
        /// <summary>
        /// Totals the sale (moves it on to tendering).
        /// </summary>
        TransactionValued_Total,

        /// <summary>
        /// Removes an entry from the transaction.
        /// </summary>
        TransactionValued_RemoveEntry
    }
}
