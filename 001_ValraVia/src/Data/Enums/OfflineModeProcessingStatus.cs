/*
 * Processing state of an offline record: pending, processed or error.
 */
namespace ValraVia.Data.Enums
{
    public enum OfflineModeProcessingStatus
    {
        Unknown=0,
        Pending=1,
        Processed=2,
        Error=3
    }
}
