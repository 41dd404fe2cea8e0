// Stand-in for the RetailHero POS host (RetailHero.POS.Core.Shared), written from ValraVia's callers.
using System;

namespace RetailHero.POS.Core.Shared.Contracts.Models
{
    /// <summary>
    /// The register's current transaction.
    /// </summary>
    public interface ITransaction
    {
        /// <summary>
        /// Raised with the customer put on the transaction.
        /// </summary>
        event Action<ICustomer, EventArgs> CustomerEvent_Selected;

        /// <summary>
        /// Raised with the old and the new customer when the transaction's customer changes.
        /// </summary>
        event Action<ICustomer, ICustomer, EventArgs> CustomerEvent_Updated;

        /// <summary>
        /// Raised when the customer is taken off the transaction.
        /// </summary>
        event Action<EventArgs> CustomerEvent_Cleared;

        bool IsCustomerSelected { get; }

        ICustomer Customer { get; }

        /// <summary>
        /// Numbered properties kept on the transaction.
        /// </summary>
        RetailHero.Framework.Base.Contracts.PropertyBag Properties { get; }

        /// <summary>
        /// The tenders applied to the transaction.
        /// </summary>
        System.Collections.Generic.IEnumerable<ITenderEntry> TenderEntries { get; }

        /// <summary>
        /// True once the totals are calculated; false marks them for recalculation.
        /// </summary>
        bool CALC { get; set; }

        /// <summary>
        /// The amount still to be paid.
        /// </summary>
        decimal TotalDue();

        /// <summary>
        /// Runs a host activity on the whole transaction.
        /// </summary>
        void Do<T>(Contracts.ActivityCode activityCode, CalculationMode calculationMode, RetailHero.Framework.Base.Contracts.PropertyBag properties) where T : IEntry;

        /// <summary>
        /// Runs a host activity on one entry of the transaction.
        /// </summary>
        void Do<T>(Contracts.ActivityCode activityCode, T entry, RetailHero.Framework.Base.Contracts.PropertyBag properties) where T : IEntry;

        /// <summary>
        /// Works out the totals again and returns the transaction.
        /// </summary>
        ITransaction Calculate(CalculationMode calculationMode);

        /// <summary>
        /// Takes every tender off the transaction.
        /// </summary>
        void Reset();

        /// <summary>
        /// The tender lines of the transaction.
        /// </summary>
        System.Collections.Generic.IList<ILineItem> LineItems { get; }
    }
}
