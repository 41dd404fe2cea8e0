using ValraVia.Activities.Support.DTO.Eft.Gallaria.Responses;

namespace ValraVia.Activities.Support
{
    /// <summary>
    /// Shared helpers of the EFT activities: settings, the host's message window and receipt texts.
    /// </summary>
    public static class Utility
    {
        public static UtilitySettings Settings { get; } = new UtilitySettings();

        /// <summary>The host's main window; the host sets it, nothing in ValraVia does.</summary>
        public static IMessageViewWindow PowerEngine { get; set; }

        /// <summary>
        /// The receipt line that tells an offline (card-approved) payment.
        /// </summary>
        public static string PrintTransReceiptOfflineIndicator(GallariaResponse response)
        {
            return "OFFLINE APPROVAL " + response.ApprovalCode;
        }
    }
}
