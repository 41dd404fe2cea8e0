using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using ValraVia.Activities.Support.DTO.Eft;

namespace ValraVia.Activities.Support.PIN
{
    /// <summary>
    /// Formats EFT requests in the V5 host format and sends them to the IP pin pad, whose address
    /// ("host:port") is the VALRAVIA_PINPAD environment variable. A V5 request is one line:
    /// V5|processor|processing code|debit network|sequence|amount in cents|card number. The pin pad
    /// answers one line: APPROVED|approval code or DECLINED|reason.
    /// </summary>
    public static class IpPinpadHelper
    {
        public const string PinpadAddressVariable = "VALRAVIA_PINPAD";

        /// <summary>
        /// Formats the processor's requests that were not sent yet and marks them ready for send.
        /// </summary>
        public static void FormatV5ForHost(string processor, ref LinkedList<EftRequest> eftRequests)
        {
            foreach (EftRequest request in eftRequests.Where(_ => _.PaymentProcessor == processor && !_.Success && !_.ReadyForSend && _.Response == null))
            {
                long cents = (long)Math.Round(request.Amount * 100m, MidpointRounding.AwayFromZero);
                request.Request = string.Join("|", "V5", request.PaymentProcessor, request.ProcessingCode, request.DebitNetwork,
                    request.Sequence.ToString(CultureInfo.InvariantCulture), cents.ToString(CultureInfo.InvariantCulture), request.CardPan);
                request.ReadyForSend = true;
            }
        }

        /// <summary>
        /// Sends the given requests to the pin pad in order and records each answer; returns the
        /// whole list.
        /// </summary>
        public static IEnumerable<EftRequest> SendRequests(List<EftRequest> eftRequests, List<EftRequest> requestsToSend)
        {
            string[] address = (Environment.GetEnvironmentVariable(PinpadAddressVariable) ?? "").Split(':');
            if (address.Length != 2)
                throw new InvalidOperationException(PinpadAddressVariable + " must hold the pin pad address as host:port.");

            using (var client = new TcpClient(address[0], int.Parse(address[1], CultureInfo.InvariantCulture)))
            using (var stream = client.GetStream())
            using (var reader = new StreamReader(stream, Encoding.ASCII))
            using (var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\n", AutoFlush = true })
            {
                foreach (EftRequest request in requestsToSend)
                {
                    writer.WriteLine(request.Request);
                    string response = reader.ReadLine();
                    if (response == null)
                        throw new IOException("The pin pad closed the connection.");
                    string[] fields = response.Split('|');
                    request.Response = response;
                    request.Success = fields[0] == "APPROVED";
                    if (request.Success && fields.Length > 1)
                        request.ApprovalCode = fields[1];
                    request.ReadyForSend = false;
                }
            }
            return eftRequests;
        }

        /// <summary>
        /// Turns the first dependent return (processing code "1" or "4") not yet turned into a void
        /// against the original tender: a copy with the given amount and the tender's card number.
        /// </summary>
        public static IEnumerable<EftRequest> DependentVoidEftRequests(List<EftRequest> eftRequests, decimal amount, string cardPan)
        {
            int index = eftRequests.FindIndex(_ => (_.ProcessingCode == "1" || _.ProcessingCode == "4") && !_.DependentVoid);
            if (index >= 0)
            {
                EftRequest original = eftRequests[index];
                eftRequests[index] = new EftRequest
                {
                    PaymentType = original.PaymentType,
                    RequestIdentifier = original.RequestIdentifier,
                    ProcessingCode = original.ProcessingCode,
                    PaymentProcessor = original.PaymentProcessor,
                    DebitNetwork = original.DebitNetwork,
                    Sequence = original.Sequence,
                    Amount = amount,
                    CardPan = cardPan,
                    DependentVoid = true
                };
            }
            return eftRequests;
        }
    }
}
