using System;

using ValraVia.Activities.Support;


namespace ValraVia.Activities.DeviceInteraction.Ingenico.Helpers
{
    /// <summary>
    /// The ConfigurationWrite Activity
    /// </summary>
    /// <seealso cref="ValraVia.Activities.Support.IResultActivity&lt;System.Boolean&gt;" />
    public class ConfigurationWriteRequestActivity : IResultActivity<bool>
    {
        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public string Value { get; set; }

        /// <summary>
        /// Gets or sets the vendor specified file number.
        /// </summary>
        /// <value>
        /// The vendor specified file number.
        /// </value>
        public int FileNumber { get; set; }

        /// <summary>
        /// Gets or sets the vendor specified index number.
        /// </summary>
        /// <value>
        /// The vendor specified index number.
        /// </value>
        public int IndexNumber { get; set; }

        /// <summary>
        /// Executes the activity.
        /// </summary>
        /// <returns>
        /// The Configuration Value.
        /// </returns>
        public bool Execute()
        {
            // This returns true whatever the write did, so the result does not report success.
            this.RequestConfigurationWrite();

            return true;
        }

        /// <summary>
        /// Requests the offline.
        /// </summary>
        public void RequestOffline()
        {
            // Offline configuration writes are not supported, so this always throws.
            throw new Exception("Cannot process configuration write request offline.");
        }

        /// <summary>
        /// Requests the configuration read.
        /// </summary>
        /// <returns>The configuration value.</returns>
        public string RequestConfigurationRead()
        {
            // An empty string here means no value was read.
            return string.Empty; 
        }

        /// <summary>
        /// Requests the configuration write.
        /// </summary>
        public void RequestConfigurationWrite()
        {
        }
    }
}
