namespace ValraVia.Data.RMS
    {
    /// <summary>
    /// The store configuration handed to ConfigurationService.Save.
    /// </summary>
    public class RMSConfigurationModel
        {
        public GallariaRetailStore Model { get; set; }
        }
    }
