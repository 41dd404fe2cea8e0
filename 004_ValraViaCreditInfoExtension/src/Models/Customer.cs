/*
 * Plain data model that implements the customer contract with auto-implemented properties only, so
 * every setter stores its value as given, with no range checks, trimming or cross-field rules.
 */
using RetailHero.POS.Core.Shared.BaseClasses;
using RetailHero.POS.Core.Shared.Contracts.Models;
using RetailHero.POS.Core.Shared.Enumerations;

using System;
using System.Collections.ObjectModel;

namespace ValraViaCreditInfoExtension.Models
{
    /// <summary>
    /// Holds no logic of its own: nothing here computes FullName from FirstName and LastName or
    /// keeps balances consistent, so whoever fills the object must set related values together.
    /// </summary>
    public class Customer : BaseValidationModel, ICustomer
    {
        #region Fields
        #endregion

        #region Properties

        #region ICustomer Members

        /// <summary>
        /// Money-like amounts use decimal, which avoids binary rounding in sums, while
        /// CurrentDiscount below is a float and CustomNumber values are doubles.
        /// </summary>
        public decimal AccountBalance { get; set; }
        public string AccountNumber { get; set; }
        /// <summary>
        /// Non-nullable DateTime properties default to DateTime.MinValue when never assigned,
        /// unlike the nullable custom and closing dates, which default to null.
        /// </summary>
        public DateTime AccountOpened { get; set; }
        public int AccountTypeID { get; set; }
        public string Address { get; set; }
        public string Address2 { get; set; }
        public bool AssessFinanceCharges { get; set; }
        public int CashierID { get; set; }
        public string City { get; set; }
        public string Company { get; set; }
        public string Country { get; set; }
        public decimal CreditLimit { get; set; }
        public float CurrentDiscount { get; set; }
        /// <summary>
        /// Each of the five custom dates, numbers and texts is paired with a separate caption
        /// string; nothing links a value to its caption except the matching digit in the name.
        /// </summary>
        public DateTime? CustomDate1 { get; set; }
        public string CustomDate1Caption { get; set; }
        public DateTime? CustomDate2 { get; set; }
        public string CustomDate2Caption { get; set; }
        public DateTime? CustomDate3 { get; set; }
        public string CustomDate3Caption { get; set; }
        public DateTime? CustomDate4 { get; set; }
        public string CustomDate4Caption { get; set; }
        public DateTime? CustomDate5 { get; set; }
        public string CustomDate5Caption { get; set; }
        /// <summary>
        /// Interface-typed properties have no initializer, so they stay null until a caller assigns
        /// an instance.
        /// </summary>
        public ICustomerAccountReceivable CustomerAccountReceivable { get; set; }
        public bool IsOverridedTransactionDiscount { get; set; }
        /// <summary>
        /// Collection properties also start as null rather than empty, so code that enumerates or
        /// adds to them must first check for null or assign a new ObservableCollection.
        /// </summary>
        public ObservableCollection<ICustomerAlias> CustomerAliasCollection { get; set; }
        public double CustomNumber1 { get; set; }
        public string CustomNumber1Caption { get; set; }
        public double CustomNumber2 { get; set; }
        public string CustomNumber2Caption { get; set; }
        public double CustomNumber3 { get; set; }
        public string CustomNumber3Caption { get; set; }
        public double CustomNumber4 { get; set; }
        public string CustomNumber4Caption { get; set; }
        public double CustomNumber5 { get; set; }
        public string CustomNumber5Caption { get; set; }
        public string CustomText1 { get; set; }
        public string CustomText1Caption { get; set; }
        public string CustomText2 { get; set; }
        public string CustomText2Caption { get; set; }
        public string CustomText3 { get; set; }
        public string CustomText3Caption { get; set; }
        public string CustomText4 { get; set; }
        public string CustomText4Caption { get; set; }
        public string CustomText5 { get; set; }
        public string CustomText5Caption { get; set; }
        public int DefaultShippingServiceID { get; set; }
        public string EmailAddress { get; set; }
        public bool Employee { get; set; }
        public string FaxNumber { get; set; }
        public string FirstName { get; set; }
        public string FullName { get; set; }
        public bool GlobalCustomer { get; set; }
        public int HQID { get; set; }
        public int ID { get; set; }
        public bool IsARCustomer { get; set; }
        public decimal LastClosingBalance { get; set; }
        public DateTime? LastClosingDate { get; set; }
        public string LastName { get; set; }
        public DateTime? LastStartingDate { get; set; }
        public DateTime LastUpdated { get; set; }
        public DateTime LastVisit { get; set; }
        public bool LayawayCustomer { get; set; }
        public bool LimitPurchase { get; set; }
        public string Notes { get; set; }
        public string PhoneNumber { get; set; }
        public string PictureName { get; set; }
        public decimal PreviousBalance { get; set; }
        /// <summary>
        /// PriceLevel takes its default enum value, the one numbered zero, until it is set.
        /// </summary>
        public PriceLevel PriceLevel { get; set; }
        public IShippingAddress PrimaryShippingAddress { get; set; }
        public int PrimaryShipToID { get; set; }
        public ObservableCollection<IPurchaseHistoryEntry> PurchaseHistoryEntryCollection { get; set; }
        public int SalesRepID { get; set; }
        public ObservableCollection<IShippingAddress> ShippingAddressCollection { get; set; }
        public IShippingAddress ShipTo { get; set; }
        public string State { get; set; }
        public int StoreID { get; set; }
        public bool TaxExempt { get; set; }
        public string TaxNumber { get; set; }
        public string Title { get; set; }
        public decimal TotalSales { get; set; }
        public decimal TotalSavings { get; set; }
        public int TotalVisits { get; set; }
        public decimal Vouchers { get; set; }
        public string Zip { get; set; }

        #endregion
        #endregion
    }//end class
}
