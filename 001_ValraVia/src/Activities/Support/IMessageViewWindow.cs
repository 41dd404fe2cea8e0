using ValraVia.Activities.Support.DTO.Eft;

namespace ValraVia.Activities.Support
{
    /// <summary>
    /// A window of the host that shows messages to the cashier and returns the answer.
    /// </summary>
    public interface IMessageViewWindow
    {
        /// <summary>Asks a yes/no question; null when no answer was given.</summary>
        bool? ShowMessageViewWithYesNo(Message body, Message header);

        /// <summary>Asks for OK or Cancel; null when no answer was given.</summary>
        bool? ShowMessageViewWithOkCancel(Message body, Message header);

        /// <summary>Shows a message with only an OK button.</summary>
        void ShowMessageViewWithOk(string header, string message);
    }
}
