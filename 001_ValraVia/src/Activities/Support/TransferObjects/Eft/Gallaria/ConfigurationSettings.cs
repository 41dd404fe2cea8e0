namespace ValraVia.Activities.Support.TransferObjects.Eft.Gallaria
{
    /// <summary>
    /// EFT configuration values.
    /// </summary>
    public class ConfigurationSettings
    {
        /// <summary>True when a secure encryption device (SED) is installed on the pin pad.</summary>
        public bool SEDInstalled { get; set; }

        /// <summary>Source name written into EPayment records.</summary>
        public string SourceString { get; set; } = "ValraVia";
    }
}
