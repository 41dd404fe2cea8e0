using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using ValraVia.Activities.Exceptions;
using ValraVia.Activities.Exceptions.DeviceInteraction.Ingenico;
using ValraVia.Activities.Support;

namespace ValraVia.Activities.DeviceInteraction.Ingenico
{
    public class IngenicoInteractionActivity : IResultActivity<string>
    {
        protected const int _deviceInteractionTimeoutInMilliseconds = 5000;
        protected const int _devicePortWaitTimeInMilliseconds = 250;

        /// <summary>
        /// Records whether a caller gave a filter, so the default is only created when none was
        /// set.
        /// </summary>
        protected bool responseFilterIsSet = false;
        
        protected AutoResetEvent autoResetEvent = new AutoResetEvent(false);
        protected IIngenicoResponseFilterActivity responseFilter;
        
        private string deviceResponse;
        private readonly string responseFilterPropertyName = "responseFilter";

        /// <summary>
        /// Used to build the raw request
        /// </summary>
        public IIngenicoCommandBuilderActivity RequestBuilder
        {
            get;
            set;
        }

        public IIngenicoResponseFilterActivity ResponseFilter
        {
            get { return responseFilter; }
            set
            {
                responseFilter = value;
                responseFilterIsSet = true;
            }
        }

        private int deviceInteractionWaitTime;

        public int DeviceInteractionWaitTime
        {
            // Falls back to 5000 milliseconds through GetProperty when no wait time is given.
            get { return this.GetProperty(deviceInteractionWaitTime, () => _deviceInteractionTimeoutInMilliseconds); }
            set { deviceInteractionWaitTime = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Execute()
        {
            SetupSerialPortInteraction();
            return deviceResponse;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void SetupSerialPortInteraction()
        {
            var serialPort = SerialPortFactory.GetConnectedSerialPort();
            serialPort.DataReceived += new SerialDataReceivedEventHandler(DataReceivedHandler);

            // A default ResponseFilterActivity is used when no filter was set.
            if (!responseFilterIsSet)
                ResponseFilter = new ResponseFilterActivity();

            ResponseFilter.PrependInputParameters(this);

            try
            {
                AttemptIngenicoInteraction(serialPort);
            }
            finally
            {
                // The port is closed after every outcome, an interaction that throws included, and
                // the shared connection is released in finally, even when Close throws.
                try
                {
                    serialPort.Close();
                }
                catch (IOException exception)
                {
                    throw new SerialPortCloseException(SerialPortParameters.SerialPortName, exception);
                }
                finally
                {
                    SerialPortConnectionManager.CloseConnectedSerialPort();
                }
            }

            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void AttemptIngenicoInteraction(SerialPort serialPort)
        {
            RequestBuilder.PrependInputParameters(this);

            var filter = ResponseFilter.GetProperty(responseFilterPropertyName);
            filter.PrependInputParameters(this);
            filter.PrependInputParameters("response", (Func<string>)(() => deviceResponse));

            // The built request is written before the reply is awaited; without a builder or a
            // request the activity waits for a message the terminal sends on its own.
            var request = RequestBuilder?.Execute();
            if (request != null)
                serialPort.Write(request, 0, request.Length);

            try
            {
                // WaitOne returns false on timeout, when deviceResponse may still hold an earlier
                // or null value, which is then not parsed.
                var replied = autoResetEvent.WaitOne(DeviceInteractionWaitTime);

                // Cancel is checked before timeout, so a cancel key wins when both apply.
                if (deviceResponse == Serial.KEY_EXIT)
                    throw new DeviceInteractionCanceledException();

                if (!replied || deviceResponse == Serial.KEY_TIMEOUT)
                    throw new DeviceInteractionTimeoutException();

                // Parse response to determine successful request; a reply the filter rejects (NAK)
                // ends the interaction with an error.
                if (!filter.Execute())
                    throw new ActivityException("The terminal refused the request.");

                return;
            }
            finally
            {
                // Waits 250 ms after every outcome, including exceptions, before the port is
                // closed.
                Thread.Sleep(_devicePortWaitTimeInMilliseconds);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void DataReceivedHandler(object sender, SerialDataReceivedEventArgs e)
        {
            SerialPort serialPort = (SerialPort)sender;
            string response = serialPort.ReadExisting();

            if (string.IsNullOrEmpty(response))
                return;

            // Once a cancel key is seen it stays recorded and later data is ignored; the event is
            // not set, so the waiter runs until its timeout.
            if (deviceResponse == Serial.KEY_EXIT || response.Contains(Serial.KEY_EXIT))
            {
                deviceResponse = Serial.KEY_EXIT;
                return;
            }

            deviceResponse = response;

            // Wakes the waiting thread only for a non-cancel reply.
            autoResetEvent.Set();
        }
    }
}
