using System.Windows.Forms;
using ValraVia.Data.RMS;

namespace ValraVia.Configuration.Management.Framework.Utilities
    {
    /// <summary>
    /// Runs a piece of work on the calling thread while a small window shows its message; Show
    /// returns when the work is done.
    /// </summary>
    public static class ProgressDialog
        {
        public static void Show(string key, string message, OperationMonitor work)
            {
            var data = new OperationMonitorData { Key = key, Message = message };
            using (var form = new Form { Text = message, Width = 320, Height = 80, StartPosition = FormStartPosition.CenterScreen, ControlBox = false })
                {
                form.Controls.Add(new Label { Text = message, Dock = DockStyle.Fill });
                form.Show();
                Application.DoEvents();
                work(data);
                form.Close();
                }
            }
        }
    }
