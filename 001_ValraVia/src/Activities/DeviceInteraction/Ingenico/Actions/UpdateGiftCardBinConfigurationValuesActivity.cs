using ValraVia.Activities.DeviceInteraction.Ingenico.Helpers;
using ValraVia.Activities.Support;

namespace ValraVia.Activities.DeviceInteraction.Ingenico.Actions
{
    /// <summary>
    /// The Update Gift Card Bin Configuration Values Activity
    /// </summary>
    /// <seealso cref="ValraVia.Activities.Support.IVoidActivity" />
    public class UpdateGiftCardBinConfigurationValuesActivity : IVoidActivity
    {
        /// <summary>
        /// Executes the activity.
        /// </summary>
        public void Execute()
        {
            // Value one is always updated before value two.
            this.UpdateGiftCardConfigurationValueOne();

            this.UpdateGiftCardConfigurationValueTwo();
        }

        /// <summary>
        /// Updates the gift card configuration value.
        /// </summary>
        private void UpdateGiftCardConfigurationValueOne()
        {
           
        }

        /// <summary>
        /// Updates the gift card configuration value.
        /// </summary>
        private void UpdateGiftCardConfigurationValueTwo()
        {          
        }
    }
}
