/*
 * Writes one request built by RequestBuilder to the connected serial port and waits up to five
 * seconds for the terminal's reply. DataReceivedHandler runs on the port's event thread. It stores
 * each received chunk in response and signals responseEvent, or sets interactionCanceled when the
 * exit key text arrives. WaitForResponse throws on cancel, and also throws when
 * ResponseFilterActivity rejects the reply. Execute closes the port and then releases the shared
 * connection on every path.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using ValraVia.Activities.Exceptions;
using ValraVia.Activities.Exceptions.DeviceInteraction.Ingenico;
using ValraVia.Activities.Support;
using ValraVia.Activities.Support.Enums.DeviceInteraction;

namespace ValraVia.Activities.DeviceInteraction.Ingenico
{
    public class IngenicoWriteInteractionActivity : IResultActivity<bool>
    {
        /// <summary>
        /// Written by the handler thread and read after the wait returns.
        /// </summary>
        private string response;
        /// <summary>
        /// Setting this flag does not signal responseEvent, so a cancel is noticed only after the
        /// wait times out or other data arrives.
        /// </summary>
        private bool interactionCanceled = false;
        private AutoResetEvent responseEvent = new AutoResetEvent(false);
        private readonly string signatureProperty = "signature";

        /// <summary>
        /// Used to build the raw request
        /// </summary>
        public IIngenicoCommandBuilderActivity RequestBuilder
        {
            get;
            set;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Execute()
        {
            var serialPort = SerialPortFactory.GetConnectedSerialPort();
            // The handler is attached before the request goes out, so a reply that arrives right
            // after the write is caught.
            serialPort.DataReceived += new SerialDataReceivedEventHandler(DataReceivedHandler);

            try
            {
                // A missing or empty request returns false without waiting, and the finally block
                // still closes the port.
                if (!WriteRequest(serialPort))
                {
                    return false;
                }

                WaitForResponse(serialPort);
                return true;
            }
            finally
            {
                serialPort.Close();
                SerialPortConnectionManager.CloseConnectedSerialPort();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool WriteRequest(SerialPort serialPort)
        {
            RequestBuilder.PrependInputParameters(this);

            var request = RequestBuilder.Execute();
            if (request == null || request.Length == 0)
            {
                return false;
            }

            serialPort.Write(request, 0, request.Length);
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WaitForResponse(SerialPort serialPort)
        {
            try
            {
                var replied = responseEvent.WaitOne(5000);

                // Cancel is checked first, so the exit key takes precedence over a timeout or a
                // refusal.
                if (interactionCanceled)
                {
                    throw new DeviceInteractionCanceledException();
                }

                // No reply in time is a time-out, even when an earlier one is held; only an ACK
                // acknowledges the write, a NAK refuses it.
                if (!new ResponseFilterActivity { Response = replied ? response : null }.Execute())
                {
                    throw new ActivityException("The terminal refused the request.");
                }
            }
            finally
            {
                // A fixed 250 ms pause follows every wait, even one that throws, before Execute
                // closes the port.
                Thread.Sleep(250);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DataReceivedHandler(object sender, SerialDataReceivedEventArgs e)
        {
            var serialPort = (SerialPort)sender;
            var info = serialPort.ReadExisting();
            if (string.IsNullOrEmpty(info))
                return;

            // Any chunk that contains the exit key text counts as a cancel and is not stored as a
            // reply.
            if (info == Serial.KEY_EXIT || info.Contains(Serial.KEY_EXIT))
            {
                interactionCanceled = true;
                return;
            }

            // Each chunk replaces the previous one rather than being appended to it.
            response = info;
            responseEvent.Set();
        }
    }
}
