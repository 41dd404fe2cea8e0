using System.IO.Ports;

namespace ValraVia.Activities.Support
{
    /// <summary>
    /// Holds the one serial port connection to the Ingenico terminal that the activities share.
    /// </summary>
    public static class SerialPortConnectionManager
    {
        private static readonly object connectionLock = new object();

        private static SerialPort connectedSerialPort;

        /// <summary>
        /// The shared connection, or null when none is open.
        /// </summary>
        internal static SerialPort ConnectedSerialPort
        {
            set { lock (connectionLock) connectedSerialPort = value; }
        }

        /// <summary>
        /// Closes and releases the shared connection.
        /// </summary>
        public static void CloseConnectedSerialPort()
        {
            SerialPort serialPort;
            lock (connectionLock)
            {
                serialPort = connectedSerialPort;
                connectedSerialPort = null;
            }

            if (serialPort == null)
                return;

            if (serialPort.IsOpen)
                serialPort.Close();
            serialPort.Dispose();
        }
    }
}
