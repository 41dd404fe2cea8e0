using System;
using RetailHero.POS.Core.Shared.Enumerations;

namespace ValraVia.Activities.Support.AttributeMetadata
{
    /// <summary>
    /// The transaction state a hook activity may run in.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class TransactionStateAttribute : Attribute
    {
        public TransactionStateAttribute(TransactionState transactionState)
        {
            TransactionState = transactionState;
        }

        public TransactionState TransactionState { get; }
    }
}
