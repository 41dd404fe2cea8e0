using System;
using ValraVia.Activities.DeviceInteraction.Ingenico.Helpers;
using ValraVia.Activities.Support;

namespace ValraVia.Activities.DeviceInteraction.Ingenico.Actions
{
    /// <summary>
    /// The Enable Ad Configuration Values Activity
    /// </summary>
    /// <seealso cref="ValraVia.Activities.Support.IResultActivity&lt;System.Boolean&gt;" />
    public class EnableAdConfigurationValuesActivity : IResultActivity<bool>
    {
        /// <summary>
        /// The enable offline ad value
        /// </summary>
        public int EnableOfflineAd;
        /// <summary>
        /// The enabled online ad value
        /// </summary>
        public int EnabledOnlineAd;

        /// <summary>
        /// Executes the activity.
        /// </summary>
        public bool Execute()
        {
            // This returns true whatever EnableOfflineAd and EnabledOnlineAd hold.
            return true;
        }
    }
}
