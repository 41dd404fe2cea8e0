/*
 * Result states of an EFT step: OK, stop, retry, rollback or partial.
 */
namespace ValraVia.Activities.Support.Enums.Eft
{
    public enum EftResultStatus
    {
        OK=0,
        Stop=1,
        Retry=2,
        Rollback=3,
        Partial=4
    }
}
