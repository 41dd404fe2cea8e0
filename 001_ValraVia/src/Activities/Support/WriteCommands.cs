using System.Linq;

namespace ValraVia.Activities.Support
{
    /// <summary>
    /// Frames written to the Ingenico terminal: STX, message, ETX and an LRC byte (the XOR of the
    /// message and ETX). The terminal answers a good frame with ACK and a bad one with NAK.
    /// </summary>
    public static class WriteCommands
    {
        public const char STX = '\u0002';
        public const char ETX = '\u0003';
        public const char ACK = '\u0006';
        public const char NAK = '\u0015';

        /// <summary>
        /// Shows the line display form; written before each line display request.
        /// </summary>
        public static string FormCommand
        {
            get { return Frame("24.0"); }
        }

        /// <summary>
        /// Frames a message for the terminal.
        /// </summary>
        public static string Frame(string message)
        {
            var lrc = (message + ETX).Aggregate(0, (current, c) => current ^ c);
            return STX + message + ETX + (char)lrc;
        }
    }
}
