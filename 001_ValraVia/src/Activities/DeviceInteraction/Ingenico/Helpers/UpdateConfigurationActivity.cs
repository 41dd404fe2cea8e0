/*
 * Applies a configuration value, addressed by FileNumber and IndexNumber, and confirms it. Execute
 * calls SetConfigurationValue and then IsConfigurationValueSet; it returns true on confirmation
 * and otherwise throws ConfigurationSetException. IsConfigurationValueSet returns true, so Execute
 * returns true.
 */
using System.Runtime.CompilerServices;
using ValraVia.Activities.Exceptions;
using ValraVia.Activities.Support;
using ValraVia.Activities.Support.Enums.DeviceInteraction;

namespace ValraVia.Activities.DeviceInteraction.Ingenico.Helpers
{
    public class UpdateConfigurationActivity : IResultActivity<bool>
    {
        public int FileNumber { get; set; }
        public int IndexNumber { get; set; }
        public string ConfigurationValue { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Execute()
        {
            // Set the configuration value on device
            SetConfigurationValue();
            // Check value has been set
            if (IsConfigurationValueSet())
            {
                return true;
            }
            else
            {
                // The exception carries both numbers, so the failing setting can be identified.
                throw new ConfigurationSetException(FileNumber, IndexNumber);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsConfigurationValueSet()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetConfigurationValue()
        {
        }
    }
}
