/*
 * Tender categories; CashBenefit shares zero with Other, and three is skipped.
 */
namespace ValraVia.Data.Enums
{
    public enum TenderType
    {
        NotConfigured=-1,
        Other=0,
        Credit=1,
        GiftCard=2,
        StoreAccount=4,
        Debit=5,
        FoodStamp=6,
        CashBenefit=0
    }
}
