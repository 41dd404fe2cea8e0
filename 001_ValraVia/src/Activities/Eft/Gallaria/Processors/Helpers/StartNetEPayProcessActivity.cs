using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using ValraVia.Activities.Support;
using ValraVia.Activities.Support.Enums.Eft.Helpers;

namespace ValraVia.Activities.Eft.Gallaria.Processors.Helpers
{
    /// <summary>
    /// Starts and closes the Gallaria NetEPay.
    /// </summary>
    public class StartNetEPayProcessActivity : IVoidActivity
    {
        #region Properties

        /// <summary>Executes this instance.</summary>
        public void Execute()
        {
            this.StartNetEPay();
        }
        #endregion

        #region DLL Imports
        /// <summary>
        /// Shows the window.
        /// </summary>
        /// <param name="hwnd">The CWND.</param>
        /// <param name="nCmdShow">The n command show.</param>
        /// <returns>true if the window was previously visible.</returns>
        [DllImport("user32.dll")]
        static extern bool ShowWindow(IntPtr hwnd, WindowShowStyle nCmdShow);
        #endregion

        #region Private members

        /// <summary>
        /// Starts the net e pay.
        /// </summary>
        string StartNetEPay()
        {
            // Check if the NetEPay has already been started. If it has, try to bring the windows to the screen
            if (this.BringToFront(EftConfig.NetePayProcessName))
            {
                // An existing process is reused, so this path never starts a second instance.
                return null;
            }

            // Start the NetEPay process
            var processInfo = new ProcessStartInfo
            {
                FileName = Utility.Settings.Provider.Eft.NetePayPath,
                WindowStyle = ProcessWindowStyle.Minimized
            };
            // The path comes from settings; Process.Start throws if the file cannot be started.
            var process = Process.Start(processInfo);

            return null;
        }


        /// <summary>
        /// Terminates the net e pay process.
        /// </summary>
        public static void TerminateAllNetEPayProcess()
        {
            // Kills one process per pass and waits for it to exit, so the next pass no longer
            // lists it, then queries the list again, and stops only once none are found. A process
            // that cannot be killed makes Kill throw, which ends the loop with an exception.
            while (true)
            {
                Process[] processes = Process.GetProcessesByName(EftConfig.NetePayProcessName);
                foreach (Process process in processes)
                {
                    process.Kill();
                    process.WaitForExit();
                    break;
                }
                foreach (Process process in processes)
                    process.Dispose();
                if (processes.Length == 0) break;
            }
           
        }

        /// <summary>
        /// Try to bring the windows to front of all windows using the process name.
        /// </summary>
        /// <param name="processName">Process name</param>
        /// <returns>true if the process windows brought successfully</returns>
        private bool BringToFront(string processName)
        {
            Process[] processes = Process.GetProcessesByName(processName);

            foreach (Process process in processes)
            {
                // The handle is zero when the process has no main window; ShowWindow is still
                // called with it.
                var windowHandle = process.MainWindowHandle;
                // http://msdn.microsoft.com/en-us/library/windows/desktop/ms633548(v=vs.85).aspx
                // show the window; the rest only runs if it was hidden
                if (!ShowWindow(windowHandle, WindowShowStyle.Show))
                {
                    // http://msdn.microsoft.com/en-us/library/windows/desktop/ms633545(v=vs.85).aspx
                    // Activates and displays the window. If the window is minimized or 
                    // maximized, the system restores it to its original size and position. 
                    // An application should specify this flag when displaying the window for the first time.
                    if (!ShowWindow(windowHandle, WindowShowStyle.Restore))
                    {
                        // Runs only when the window was hidden and Restore reported it hidden.
                        ShowWindow(windowHandle, WindowShowStyle.Reset);
                    }
                }
            }

            foreach (Process process in processes)
                process.Dispose();

            // True whenever a process with this name exists, whether or not any window could be
            // shown.
            return processes.Length > 0;
        }
        #endregion
    }
}
