// Stand-in for the IP pin pad and the payment processor behind it, written from ValraVia's
// Support.PIN.IpPinpadHelper. It listens on 127.0.0.1 and answers each V5 request line
// (V5|processor|processing code|debit network|sequence|amount in cents|card number) with one line:
// APPROVED|approval code for a well-formed request with an amount (a negative amount, a void or
// return, also needs the card number), else DECLINED|reason. Approval codes are numbered in order.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace IpPinpadStandIn
{
    /// <summary>
    /// The pin pad: accepts connections and answers their requests until stopped.
    /// </summary>
    public class PinpadServer : IDisposable
    {
        private readonly TcpListener listener;
        private int approvals;

        /// <summary>
        /// Starts listening; port 0 picks a free port (see Port).
        /// </summary>
        public PinpadServer(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(AcceptLoop) { IsBackground = true }.Start();
        }

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        /// <summary>
        /// Works out the answer to one request line.
        /// </summary>
        public string Answer(string request)
        {
            string[] fields = (request ?? "").Split('|');
            if (fields.Length != 7 || fields[0] != "V5" || fields[1].Length == 0 || fields[2].Length == 0 || !long.TryParse(fields[5], out long cents))
                return "DECLINED|FORMAT";
            if (cents == 0)
                return "DECLINED|AMOUNT";
            if (cents < 0 && fields[6].Length == 0)
                return "DECLINED|NO CARD";
            return "APPROVED|" + Interlocked.Increment(ref approvals).ToString("D6");
        }

        private void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) { }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (var reader = new StreamReader(client.GetStream(), Encoding.ASCII))
            using (var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { NewLine = "\n", AutoFlush = true })
            {
                try
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                        writer.WriteLine(Answer(line));
                }
                catch (IOException) { }
            }
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
