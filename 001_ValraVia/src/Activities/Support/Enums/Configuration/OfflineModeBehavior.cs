/*
 * Offline handling choices: ask, store or reject, with Undefined at zero.
 */
namespace ValraVia.Activities.Support.Enums.Configuration
{
    public enum OfflineModeBehavior
    {
        Undefined=0,
        Ask=1,
        Store=2,
        Reject=3
    }
}
