using System;
using System.IO;

namespace ValraVia.Activities.Exceptions.DeviceInteraction.Ingenico
{
    /// <summary>
    /// Raised when the terminal's serial port could not be closed; carries the port name.
    /// </summary>
    public class SerialPortCloseException : Exception
    {
        public SerialPortCloseException(string portName, IOException innerException)
            : base(string.Format("The serial port {0} could not be closed.", portName), innerException)
        {
            PortName = portName;
        }

        public string PortName { get; private set; }
    }
}
