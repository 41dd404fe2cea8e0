/*
 * Carries a card balance together with a flag for whether it could be fetched. A zero Balance with
 * AbleToRetrieveBalance false can then be told apart from a real zero balance.
 */
namespace ValraVia.Activities.Views.Models
{
    public class RetrieveCardBalanceResponse
    {
        #region Constants and Fields

        private decimal _balance;

        private bool _abletoRetrieveBalance;

        #endregion
        #region Properties

        public decimal Balance
        {
            get { return this._balance; }
            set { this._balance = value; }
        }

        public bool AbleToRetrieveBalance
        {
            get { return this._abletoRetrieveBalance; }
            set { this._abletoRetrieveBalance = value; }
        }

        #endregion
    }
}
