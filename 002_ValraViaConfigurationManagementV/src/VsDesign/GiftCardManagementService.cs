using System;
using System.Windows.Forms;
using MessageBox = ValraVia.Configuration.Management.Framework.Utilities.MessageBox;

namespace ValraVia.VsDesign.Framework.Configuration
    {
    /// <summary>
    /// Gift card questions put to the user of the configuration window.
    /// </summary>
    public class GiftCardManagementService
        {
        public static GiftCardManagementService Instance { get; } = new GiftCardManagementService();

        private GiftCardManagementService()
            {
            }

        /// <summary>
        /// Asks a yes/no question through the window's message box.
        /// </summary>
        public AlertResult DisplayAlert(string caption, string message)
            {
            try
                {
                var answer = MessageBox.ShowGallaria(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                return new AlertResult { Return = answer == (int)DialogResult.Yes };
                }
            catch (Exception exception)
                {
                return new AlertResult { Exception = exception };
                }
            }
        }
    }
