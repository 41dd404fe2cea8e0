/*
 * Request kinds for stored payments, numbered from Undefined at one, so the default value of zero
 * matches no member. The card-on-file builder maps Adjust and EmvSale to Sale (2), and EmvReturn,
 * EmvVoidSale and EmvVoidReturn to 3, 4 and 5.
 */
namespace ValraVia.Data.Enums
{
    public enum RequestType
    {
        Undefined=1,
        Sale=2,
        Return=3,
        VoidSale=4,
        VoidReturn=5,
        SaleAdjustment=6,
        QuerySale=7,
        QueryReturn=8,
        DebitPurchase=9,
        DebitRefund=10,
        VoidDebitPurchase=11,
        VoidDebitRefund=12,
        QueryDebitPurchase=13,
        QueryDebitRefund=14,
        GiftActivation=15,
        GiftIssue=16,
        GiftMerchandiseReturn=17,
        GiftRedeem=18,
        GiftTip=19,
        GiftReload=20,
        GiftCashOut=21,
        GiftBalanceInquiry=22,
        GiftCancel=23,
        GiftReverse=24,
        PreAuth=25,
        ForceSale=26,
        RemovePayer=27,
        EBTBalanceInquiry=28
    }
}
