using System;
using ValraVia.Activities.Support;

namespace ValraVia.Activities.DeviceInteraction.Ingenico.Helpers
{
    /// <summary>
    /// The ConfigurationReadRequest Activity.
    /// </summary>
    /// <seealso cref="ValraVia.Activities.Support.IResultActivity&lt;System.String&gt;" />
    public class ConfigurationReadRequestActivity : IResultActivity<string>
    {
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
        /// The Configuration value.
        /// </returns>
        public string Execute()
        {
            // The configuration value is returned as read. Callers must allow for an empty string.
            return this.RequestConfigurationRead();
        }

        /// <summary>
        /// Requests the offline.
        /// </summary>
        public void RequestOffline()
        {
            // Offline configuration reads are not supported, so this always throws.
            throw new Exception("Cannot process configuration read request offline.");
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
    }
}
