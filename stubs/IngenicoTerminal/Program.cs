// Stand-in for the Ingenico terminal on a serial port. socat joins its standard input and output
// to one end of a pseudo-terminal pair; the code under test opens the other end as its serial port:
//   socat pty,raw,echo=0,link=/tmp/valravia-tty0 EXEC:"mono IngenicoTerminal.exe <control file>"
// Each frame (STX, message, ETX, LRC) is answered as the terminal would: ACK when the LRC matches,
// NAK when it does not. The control file, read before each answer, holds how the customer acts:
// "reply" (or no file) answers, "exit" presses the exit key after the ACK, "silent" answers nothing.
// An optional journal file receives each good frame's message, one a line, as the display shows it.
using System;
using System.Collections.Generic;
using System.IO;

namespace IngenicoTerminal
{
    /// <summary>
    /// Reads frames from standard input and writes the terminal's answers to standard output.
    /// </summary>
    public static class Program
    {
        private const byte STX = 0x02;
        private const byte ETX = 0x03;
        private const byte ACK = 0x06;
        private const byte NAK = 0x15;
        private const byte KEY_EXIT = 0x1B;

        public static int Main(string[] args)
        {
            var controlFile = args.Length > 0 ? args[0] : null;
            var journalFile = args.Length > 1 ? args[1] : null;
            var input = Console.OpenStandardInput();
            var output = Console.OpenStandardOutput();
            var frame = new List<byte>();
            var inFrame = false;
            var lrcPending = false;
            var buffer = new byte[256];
            int count;

            while ((count = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                for (var i = 0; i < count; i++)
                {
                    var b = buffer[i];
                    if (lrcPending)
                    {
                        lrcPending = false;
                        var goodFrame = Lrc(frame) == b;
                        if (goodFrame && journalFile != null)
                            File.AppendAllText(journalFile, System.Text.Encoding.ASCII.GetString(frame.ToArray(), 0, frame.Count - 1) + Environment.NewLine);
                        Answer(output, Mode(controlFile), goodFrame);
                        frame.Clear();
                    }
                    else if (b == STX)
                    {
                        inFrame = true;
                        frame.Clear();
                    }
                    else if (inFrame)
                    {
                        frame.Add(b);
                        if (b == ETX)
                        {
                            inFrame = false;
                            lrcPending = true;
                        }
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// The XOR of the message and ETX.
        /// </summary>
        private static byte Lrc(List<byte> messageAndEtx)
        {
            byte lrc = 0;
            foreach (var b in messageAndEtx)
                lrc ^= b;
            return lrc;
        }

        private static string Mode(string controlFile)
        {
            if (controlFile == null || !File.Exists(controlFile))
                return "reply";
            return File.ReadAllText(controlFile).Trim();
        }

        private static void Answer(Stream output, string mode, bool goodFrame)
        {
            if (mode == "silent")
                return;

            if (!goodFrame)
                output.Write(new[] { NAK }, 0, 1);
            else if (mode == "exit")
                output.Write(new[] { ACK, KEY_EXIT }, 0, 2);
            else
                output.Write(new[] { ACK }, 0, 1);
            output.Flush();
        }
    }
}
