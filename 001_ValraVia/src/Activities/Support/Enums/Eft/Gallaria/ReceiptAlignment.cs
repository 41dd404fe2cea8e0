/*
 * Side a receipt entry is aligned to; Left is zero and therefore the default.
 */
namespace ValraVia.Activities.Support.Enums.Eft.Gallaria
{
    public enum ReceiptAlignment
    {
        Left=0,
        Right=1
    }
}
