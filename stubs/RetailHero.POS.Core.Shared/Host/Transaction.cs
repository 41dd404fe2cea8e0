// Stand-in for the RetailHero POS host (RetailHero.POS.Core.Shared), written from ValraVia's callers.
using System;
using RetailHero.POS.Core.Shared.Contracts.Models;

namespace RetailHero.POS.Core.Shared.Host
{
    /// <summary>
    /// The host's current transaction: puts customers on and off it and raises the customer events.
    /// </summary>
    public class Transaction : ITransaction
    {
        public event Action<ICustomer, EventArgs> CustomerEvent_Selected;
        public event Action<ICustomer, ICustomer, EventArgs> CustomerEvent_Updated;
        public event Action<EventArgs> CustomerEvent_Cleared;

        public bool IsCustomerSelected
        {
            get { return Customer != null; }
        }

        public ICustomer Customer { get; private set; }

        public System.Collections.Generic.IList<ILineItem> LineItems { get; } = new System.Collections.Generic.List<ILineItem>();

        private readonly System.Collections.Generic.List<ITenderEntry> tenderEntries = new System.Collections.Generic.List<ITenderEntry>();
        private decimal tendered;

        /// <summary>
        /// The sale's total before tenders (the items' total, set by the register).
        /// </summary>
        public decimal Total { get; set; }

        /// <summary>
        /// True once the sale is totalled, so tendering may start.
        /// </summary>
        public bool IsTotalled { get; private set; }

        public RetailHero.Framework.Base.Contracts.PropertyBag Properties { get; } = new RetailHero.Framework.Base.Contracts.PropertyBag();

        /// <summary>
        /// A copy of the tender lines, so callers may remove entries while going through them.
        /// </summary>
        public System.Collections.Generic.IEnumerable<ITenderEntry> TenderEntries
        {
            get { return tenderEntries.ToArray(); }
        }

        public bool CALC { get; set; }

        /// <summary>
        /// Applies a tender; the totals change at the next calculation.
        /// </summary>
        public void AddTender(ITenderEntry tenderEntry)
        {
            tenderEntries.Add(tenderEntry);
            CALC = false;
        }

        /// <summary>
        /// Sale total less the tenders counted at the last calculation.
        /// </summary>
        public decimal TotalDue()
        {
            return Total - tendered;
        }

        public void Do<T>(Contracts.ActivityCode activityCode, CalculationMode calculationMode, RetailHero.Framework.Base.Contracts.PropertyBag properties) where T : IEntry
        {
            if (activityCode != Contracts.ActivityCode.TransactionValued_Total)
            { throw new InvalidOperationException(activityCode + " needs an entry."); }
            IsTotalled = true;
            Calculate(calculationMode);
        }

        public void Do<T>(Contracts.ActivityCode activityCode, T entry, RetailHero.Framework.Base.Contracts.PropertyBag properties) where T : IEntry
        {
            if (activityCode != Contracts.ActivityCode.TransactionValued_RemoveEntry)
            { throw new InvalidOperationException(activityCode + " does not take an entry."); }
            if (entry is ITenderEntry tenderEntry && tenderEntries.Remove(tenderEntry))
            { CALC = false; }
        }

        /// <summary>
        /// Normal counts the tenders again; None leaves the totals as they are.
        /// </summary>
        public ITransaction Calculate(CalculationMode calculationMode)
        {
            if (calculationMode == CalculationMode.Normal)
            {
                tendered = 0;
                foreach (var tenderEntry in tenderEntries)
                { tendered += tenderEntry.Value.GetValueOrDefault(); }
                CALC = true;
            }
            return this;
        }

        public void Reset()
        {
            tenderEntries.Clear();
            Calculate(CalculationMode.Normal);
        }

        /// <summary>
        /// Puts the customer on the transaction: "selected" when it had none, "updated" otherwise.
        /// </summary>
        public void SelectCustomer(ICustomer customer)
        {
            var oldCustomer = Customer;
            Customer = customer;
            if (oldCustomer == null)
            { CustomerEvent_Selected?.Invoke(customer, EventArgs.Empty); }
            else
            { CustomerEvent_Updated?.Invoke(oldCustomer, customer, EventArgs.Empty); }
        }

        /// <summary>
        /// Takes the customer off the transaction.
        /// </summary>
        public void ClearCustomer()
        {
            Customer = null;
            CustomerEvent_Cleared?.Invoke(EventArgs.Empty);
        }
    }
}
