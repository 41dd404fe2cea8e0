/*
 * Identifies each kind of receipt line, from EMV fields such as AID, ARC, TVR and TSI to card,
 * tender, approval and balance details. NotDefined is zero, and the values run in sequence up to
 * 20.
 */
namespace ValraVia.Activities.Support.Enums.Eft.Gallaria
{
    public enum GallariaReceiptEntryType
    {
        NotDefined= 0,
        AID=1,
        ARC=2,
        CVM=3,
        IAD=4,
        TSI=5,
        TVR=6,
        CardType=7,
        Cardholder=8,
        MerchantId=9,
        TenderType=10,
        EntryMethod=11,
        ReferenceId=12,
        ApprovalCode=13,
        TenderdAmount=14,
        AccountLastFour=15,
        RemainingBalance=16,
        CardholderAgreement=17,
        VoidTransactionType=18,
        RMSTenderDescription=19,
        CreditTransactionMode=20
    }
}
