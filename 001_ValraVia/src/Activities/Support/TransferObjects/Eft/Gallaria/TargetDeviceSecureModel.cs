namespace ValraVia.Activities.Support.TransferObjects.Eft.Gallaria
{
    /// <summary>
    /// Pin pad model of a workstation target.
    /// </summary>
    public enum TargetDeviceSecureModel
    {
        Unknown = 0,
        EFT105 = 1,
        MX915 = 2,
        SureSwipe = 3
    }
}
