using System;

namespace ValraVia.Activities.Support
{
    /// <summary>
    /// Settings of the serial port the Ingenico terminal is attached to.
    /// </summary>
    public static class SerialPortParameters
    {
        /// <summary>
        /// Name of the environment variable that holds the terminal's port name.
        /// </summary>
        public const string SerialPortNameSetting = "VALRAVIA_SERIAL_PORT";

        /// <summary>
        /// The terminal's port name (COM1 when the setting is absent), read on every use.
        /// </summary>
        public static string SerialPortName
        {
            get { return Environment.GetEnvironmentVariable(SerialPortNameSetting) ?? "COM1"; }
        }
    }
}
