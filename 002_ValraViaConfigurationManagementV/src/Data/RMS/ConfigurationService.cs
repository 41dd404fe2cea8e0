using ValraVia.Configuration.Management.Framework.Utilities;

namespace ValraVia.Data.RMS
    {
    /// <summary>
    /// Writes the store configuration back to its file in the data folder.
    /// </summary>
    public static class ConfigurationService
        {
        /// <summary>
        /// monitor is the work this save runs in; Save reports nothing through it.
        /// </summary>
        public static void Save(RMSConfigurationModel configuration, OperationMonitor monitor)
            {
            SharedKernels.SaveConfigurationStore(configuration.Model);
            }
        }
    }
