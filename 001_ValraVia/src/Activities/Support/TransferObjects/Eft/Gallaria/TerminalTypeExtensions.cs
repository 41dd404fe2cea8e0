using ValraVia.Activities.Support.Enums.Configuration;

namespace ValraVia.Activities.Support.TransferObjects.Eft.Gallaria
{
    /// <summary>
    /// Secure device names the pin pad control knows the terminals by.
    /// </summary>
    public static class TerminalTypeExtensions
    {
        /// <summary>
        /// The secure device name of the terminal for the Solutions Connect processor link.
        /// </summary>
        public static string GetNameForSolutionsConnectSecureDevice(this TerminalType terminalType)
        {
            return "EMV_" + terminalType.ToString().ToUpperInvariant() + "_SOLUTIONSCONNECT";
        }
    }
}
