using System;
using System.IO.Ports;
using System.Reflection;
using System.Threading;

namespace ValraVia.Activities.Support
{
    /// <summary>
    /// Gives the activities the open serial port connection to the Ingenico terminal.
    /// </summary>
    public static class SerialPortFactory
    {
        private const int DataPollIntervalInMilliseconds = 10;

        /// <summary>
        /// Opens a connection on the configured port and makes it the shared one. A connection still
        /// held is closed first, so its handlers cannot take the replies meant for the new
        /// interaction.
        /// </summary>
        public static SerialPort GetConnectedSerialPort()
        {
            SerialPortConnectionManager.CloseConnectedSerialPort();

            var serialPort = new SerialPort(SerialPortParameters.SerialPortName);
            serialPort.Open();
            if (Type.GetType("Mono.Runtime") != null)
                StartDataReceivedPolling(serialPort);

            SerialPortConnectionManager.ConnectedSerialPort = serialPort;
            return serialPort;
        }

        /// <summary>
        /// Mono declares SerialPort.DataReceived but never raises it, so while the port is open a
        /// background thread raises it through the port's own OnDataReceived when data waits.
        /// </summary>
        private static void StartDataReceivedPolling(SerialPort serialPort)
        {
            var onDataReceived = typeof(SerialPort).GetMethod("OnDataReceived", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(SerialDataReceivedEventArgs) }, null);
            var eventArgs = (SerialDataReceivedEventArgs)Activator.CreateInstance(typeof(SerialDataReceivedEventArgs), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { SerialData.Chars }, null);
            if (onDataReceived == null)
                return;

            var thread = new Thread(() =>
            {
                try
                {
                    while (serialPort.IsOpen)
                    {
                        if (serialPort.BytesToRead > 0)
                            onDataReceived.Invoke(serialPort, new object[] { eventArgs });
                        Thread.Sleep(DataPollIntervalInMilliseconds);
                    }
                }
                catch (Exception)
                {
                    // The port was closed while it was polled or read; the waiting activity then
                    // sees no further reply.
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }
    }
}
