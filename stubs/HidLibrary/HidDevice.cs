// Stand-in for HidLibrary's HidDevice: each input report is one line of hexadecimal bytes in the
// report file; reading a report takes the first line off the file.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;

namespace HidLibrary
{
    public delegate void InsertedEventHandler();

    public delegate void RemovedEventHandler();

    public delegate void ReadReportCallback(HidReport report);

    /// <summary>
    /// One HID device.
    /// </summary>
    public class HidDevice : IDisposable
    {
        private const int ReportPollIntervalInMilliseconds = 20;

        private static readonly object reportFileLock = new object();

        private readonly string reportFile;
        private volatile bool isOpen;
        private volatile int timesOpened;

        internal HidDevice(string reportFile, string description)
        {
            this.reportFile = reportFile;
            Description = description;
        }

        public string Description { get; private set; }

        public bool IsOpen
        {
            get { return isOpen; }
        }

        public bool MonitorDeviceEvents { get; set; }

        public event InsertedEventHandler Inserted;

        public event RemovedEventHandler Removed;

        public void OpenDevice()
        {
            isOpen = true;
            timesOpened++;
        }

        /// <summary>
        /// Waits in the background for the next input report and passes it to the callback; a device
        /// closed (or closed and opened again) meanwhile ends the read without a report.
        /// </summary>
        public void ReadReport(ReadReportCallback callback)
        {
            var opening = timesOpened;
            new Thread(() =>
            {
                while (isOpen && opening == timesOpened)
                {
                    var data = TakeReport();
                    if (data != null)
                    {
                        callback(new HidReport(data));
                        return;
                    }

                    Thread.Sleep(ReportPollIntervalInMilliseconds);
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            isOpen = false;
        }

        /// <summary>
        /// Takes the first line off the report file and returns its bytes, or null when no line waits.
        /// </summary>
        private byte[] TakeReport()
        {
            lock (reportFileLock)
            {
                if (!File.Exists(reportFile))
                {
                    // The removal is reported once, by the read of the open device that finds it.
                    if (isOpen && Removed != null && MonitorDeviceEvents)
                        Removed();
                    isOpen = false;
                    return null;
                }

                var lines = File.ReadAllLines(reportFile);
                if (lines.Length == 0)
                    return null;

                File.WriteAllLines(reportFile, lines.Skip(1));
                var hex = new string(lines[0].Where(Uri.IsHexDigit).ToArray());
                return Enumerable.Range(0, hex.Length / 2)
                    .Select(i => byte.Parse(hex.Substring(i * 2, 2), NumberStyles.HexNumber))
                    .ToArray();
            }
        }
    }
}
