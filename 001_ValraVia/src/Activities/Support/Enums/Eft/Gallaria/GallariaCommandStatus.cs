/*
 * Status of a Gallaria command: approved, declined or error, or zero when undefined.
 */
namespace ValraVia.Activities.Support.Enums.Eft.Gallaria
{
    public enum GallariaCommandStatus
    {
        NotDefined=0,
        Approved=1,
        Declined=2,
        Error=3
    }
}
