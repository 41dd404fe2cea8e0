using System;
using System.IO;
using System.Text;

namespace ValraVia.Activities.Support.Manager
{
    /// <summary>
    /// Drives the customer line display. The display is the device or file named by the
    /// VALRAVIA_CUSTOMER_DISPLAY environment variable; with none set there is no display.
    /// </summary>
    public static class CustomerDisplayManager
    {
        public const string CustomerDisplayVariable = "VALRAVIA_CUSTOMER_DISPLAY";

        /// <summary>
        /// Shows the text on the display; a carriage return starts the second line.
        /// </summary>
        public static void SendToCustomerDisplay(string text)
        {
            string display = Environment.GetEnvironmentVariable(CustomerDisplayVariable);
            if (string.IsNullOrEmpty(display))
                return;
            File.WriteAllText(display, text, Encoding.ASCII);
        }
    }
}
