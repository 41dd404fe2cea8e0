using System;
using System.Windows.Forms;

namespace ValraVia.Configuration.Management.Framework.Utilities
    {
    /// <summary>
    /// The configuration window's message box. Returns the pressed button as the int of
    /// DialogResult (Yes = 6, the same number as System.Windows.MessageBoxResult.Yes).
    /// </summary>
    public static class MessageBox
        {
        /// <summary>
        /// Shows the box and returns the answer; replaceable, e.g. by a caller that answers without
        /// a screen.
        /// </summary>
        public static Func<string, string, MessageBoxButtons, MessageBoxIcon, int> Presenter { get; set; } =
            (message, caption, buttons, icon) => (int)System.Windows.Forms.MessageBox.Show(message, caption ?? "ValraVia", buttons, icon);

        public static int ShowGallaria(string message, string caption = null, MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.None)
            {
            return Presenter(message, caption, buttons, icon);
            }
        }
    }
