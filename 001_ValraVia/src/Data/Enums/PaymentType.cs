namespace ValraVia.Data.Enums
{
    /// <summary>
    /// Values are stored numbers; Unknown is zero, so keep existing numbers when adding kinds.
    /// </summary>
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
        EBTBalanceCheck=15
    }
}
