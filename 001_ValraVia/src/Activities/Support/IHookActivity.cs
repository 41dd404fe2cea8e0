using RetailHero.POS.Core.Shared.Contracts.Models;

namespace ValraVia.Activities.Support
{
    /// <summary>
    /// Returns a bool for the hook result.
    /// </summary>
    public interface IHookActivity : IHookContainerActivity,IResultActivity<bool>
    {
        /// <summary>
        /// sets or gets the transaction
        /// </summary>
        ITransaction Transaction { get; set; }
    }
}
