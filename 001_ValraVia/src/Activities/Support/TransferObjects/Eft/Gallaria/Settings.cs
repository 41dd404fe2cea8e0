namespace ValraVia.Activities.Support.TransferObjects.Eft.Gallaria
{
    /// <summary>
    /// The payment device set-up the commands read.
    /// </summary>
    public static class Settings
    {
        public static TargetDevice TargetDevice { get; set; }

        public static TargetDeviceType TargetDeviceType { get; set; }

        public static TargetDeviceSecureModel PinPadDeviceType { get; set; }

        /// <summary>COM port number of the pin pad.</summary>
        public static int PhysicalDeviceSerialPortNumber { get; set; } = 1;
    }
}
