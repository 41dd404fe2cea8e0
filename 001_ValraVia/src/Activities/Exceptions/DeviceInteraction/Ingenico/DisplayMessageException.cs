using System;

namespace ValraVia.Activities.Exceptions.DeviceInteraction.Ingenico
{
    /// <summary>
    /// Raised when a message could not be shown on the terminal's display.
    /// </summary>
    public class DisplayMessageException : Exception
    {
        public DisplayMessageException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// The form or the line display request could not be written to the terminal.
        /// </summary>
        public static DisplayMessageException DisplayFormFailed()
        {
            return new DisplayMessageException("The display form could not be written to the terminal.");
        }
    }
}
