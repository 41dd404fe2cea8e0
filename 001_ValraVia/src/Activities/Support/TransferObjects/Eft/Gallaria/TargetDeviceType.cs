namespace ValraVia.Activities.Support.TransferObjects.Eft.Gallaria
{
    /// <summary>
    /// Kind of mobile target device.
    /// </summary>
    public enum TargetDeviceType
    {
        Unknown = 0,
        Smartpad = 1,
        Core = 2,
        SmartPOS = 3
    }
}
