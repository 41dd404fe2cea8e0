using System;

namespace ValraVia.Activities.Exceptions.DeviceInteraction.Ingenico
{
    /// <summary>
    /// Raised when the terminal gave no usable reply within the wait time, or reported a time-out.
    /// </summary>
    public class DeviceInteractionTimeoutException : Exception
    {
        public DeviceInteractionTimeoutException()
            : base("The device interaction timed out.")
        {
        }
    }
}
