namespace ValraVia.Configuration.Management
    {
    /// <summary>
    /// How a terminal type connects, as written to the EFT section of the configuration file.
    /// </summary>
    public class PConfigDescriptor
        {
        public bool IsV2 { get; set; }
        }
    }
