/*
 * Which path processed a payment: Gallaria, offline mode or POS manual entry.
 */
namespace ValraVia.Data.Enums
{
    public enum PaymentProcessorType
    {
        Undefined=0,
        Gallaria=1,
        OfflineMode=2,
        PosManual=3
    }
}
