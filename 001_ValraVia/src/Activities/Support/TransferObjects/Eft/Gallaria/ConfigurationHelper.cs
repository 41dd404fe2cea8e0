namespace ValraVia.Activities.Support.TransferObjects.Eft.Gallaria
{
    /// <summary>
    /// Terminal configuration the processor controls are set up with.
    /// </summary>
    public static class ConfigurationHelper
    {
        public static int HardwareComPort { get; set; } = 1;

        /// <summary>Serial number of the terminal; the controls use it as merchant id.</summary>
        public static string TerminalSerialNumber { get; set; } = string.Empty;

        /// <summary>Processor environment, for example "CERT" or "PROD".</summary>
        public static string Environment { get; set; } = "PROD";
    }
}
