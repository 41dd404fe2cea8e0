/*
 * Categories of Gallaria transaction, such as credit, EBT, prepaid, debit, administrative or
 * offline.
 */
namespace ValraVia.Data.Enums
{
    public enum GallariaTransactionType
    {
        NotDefined=0,
        CheckAuthorization=1,
        Credit=2,
        EBT=3,
        PrePaid=4,
        Signature=5,
        USDebit=6,
        Administrative=7,
        Offline=8
    }
}
