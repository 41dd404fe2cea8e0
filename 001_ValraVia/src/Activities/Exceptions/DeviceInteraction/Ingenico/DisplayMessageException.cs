using System;

namespace ValraVia.Activities.Exceptions.DeviceInteraction.Ingenico
{
    /// <summary>
    /// Raised when a message could not be shown on the terminal's display.
    /// </summary>
    public class DisplayMessageException : Exception
    {
        public DisplayMessageException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// The form or the line display request could not be written to the terminal; the
        /// failure that stopped it is the inner exception.
        /// </summary>
        public static DisplayMessageException DisplayFormFailed(Exception innerException)
        {
            return new DisplayMessageException("The display form could not be written to the terminal.", innerException);
        }
    }
}
