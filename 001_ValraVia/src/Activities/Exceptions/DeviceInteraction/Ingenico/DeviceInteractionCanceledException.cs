using System;

namespace ValraVia.Activities.Exceptions.DeviceInteraction.Ingenico
{
    /// <summary>
    /// Raised when the customer pressed the exit key on the terminal during an interaction.
    /// </summary>
    public class DeviceInteractionCanceledException : Exception
    {
        public DeviceInteractionCanceledException()
            : base("The device interaction was canceled at the terminal.")
        {
        }
    }
}
