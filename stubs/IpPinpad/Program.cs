// Stand-in for the IP pin pad: runs PinpadServer on the port given (mono IpPinpad.exe <port>).
using System;
using System.Threading;

namespace IpPinpadStandIn
{
    /// <summary>
    /// Starts the pin pad on the given port and runs until killed.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var server = new PinpadServer(int.Parse(args[0]));
            Console.WriteLine("IP pin pad stand-in on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
