using System;
using ValraVia.Activities.Exceptions.DeviceInteraction.Ingenico;
using ValraVia.Activities.Support;

namespace ValraVia.Activities.DeviceInteraction.Ingenico
{
    /// <summary>
    /// The default filter of a terminal reply: no reply is a time-out, an ACK accepts the request and
    /// a NAK rejects it.
    /// </summary>
    public class ResponseFilterActivity : IIngenicoResponseFilterActivity
    {
        /// <summary>
        /// Gives the reply when Execute runs; an interaction sets it before it waits for the reply.
        /// </summary>
        private Func<string> response = () => null;

        public string Response
        {
            set { response = () => value; }
        }

        public bool Execute()
        {
            var reply = response();
            if (string.IsNullOrEmpty(reply))
                throw new DeviceInteractionTimeoutException();

            return reply.IndexOf(WriteCommands.ACK) >= 0 && reply.IndexOf(WriteCommands.NAK) < 0;
        }
    }
}
