/*
 * Numbered kinds of payment operation and tender, running in sequence from Unknown at zero to Null
 * at 33. It mixes sale, return and void operations, gift card and EBT actions, warranty and query
 * calls, and tender kinds such as cash, cheque, credit and debit.
 */
namespace ValraVia.Data.Enums
{
    public enum PaymentType
    {
        Unknown=0,
        Sale=1,
        IndependentReturn=2,
        DependentReturn=3,
        Void=4,
        CardOnFile=5,
        GiftRedeem=6,
        GiftReturn=7,
        GiftActivate=8,
        GiftReload=9,
        ReverseGift=10,
        BalanceCheck=11,
        GiftCashOut=12,
        GiftIssue=13,
        GiftVoid=14,
        EBTBalanceCheck=15,
        CreditCard=16,
        DebitCard=17,
        GiftCard=18,
        WarrantyEnrollment=19,
        WarrantyRefund=20,
        Refund=21,
        CancelLastTransaction=22,
        LevelTwoThree=23,
        QueryTransaction=24,
        CreditSwiped=25,
        CreditTap=26,
        EBTManualUnsolicitedKeying=27,
        PIN=28,
        Cash=29,
        Cheque=30,
        Credit=31,
        Debit=32,
        Null=33
    }
}
