namespace ValraVia.Activities.Support.TransferObjects.Eft.Gallaria
{
    /// <summary>
    /// Target the library runs on.
    /// </summary>
    public enum TargetDevice
    {
        Workstation = 0,
        Mobile = 1
    }
}
