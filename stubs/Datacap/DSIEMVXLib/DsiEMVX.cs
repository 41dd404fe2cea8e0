// Stand-in for Datacap's dsiEMVX COM control (the EMV pin pad driver). ProcessTransaction hands
// the request XML to the simulated pad and processor (DatacapStandIn.StandInDevice) and returns
// the response XML it computes; the other members report on that last exchange.
using DatacapStandIn;

namespace DSIEMVXLib
{
    /// <summary>
    /// The dsiEMVX control: device settings, the transaction call and the last exchange's values.
    /// </summary>
    public class DsiEMVX
    {
        private Exchange last;

        public int HardwareComPort { get; set; }

        public string HardwareSoftName { get; set; }

        public int ScannerModel { get; set; }

        public string MerchID { get; set; }

        public int TimeoutMilliseconds { get; set; }

        public string ArgAsString { get; set; }

        public string SecureDeviceName { get; set; }

        /// <summary>
        /// Sends the request XML to the pad and returns the response XML.
        /// </summary>
        public string ProcessTransaction(string requestXml)
        {
            last = StandInDevice.Process(requestXml, new ControlSettings
            {
                MerchID = MerchID,
                HardwareComPort = HardwareComPort,
                HardwareSoftName = HardwareSoftName,
                ArgAsString = ArgAsString,
                SecureDeviceName = SecureDeviceName,
            });
            return last.Response;
        }

        /// <summary>The request XML last sent.</summary>
        public string TransmitData => last?.Request;

        /// <summary>The device that captured the account: the secure device, or the PC pin pad.</summary>
        public string AcctNoDevice => string.IsNullOrEmpty(SecureDeviceName) ? "PCPIN" : SecureDeviceName;

        public string UplTranCode => Get("TranCode");

        public string AcctNo => Get("AcctNo");

        public string SequenceNo => Get("SequenceNo");

        public string AuthCode => Get("AuthCode");

        public string AcqRefData => Get("AcqRefData");

        /// <summary>Card type and entry mode of the last card, or null when no card was handled.</summary>
        public CardIin CardIin => string.IsNullOrEmpty(Get("CardType")) ? null : new CardIin { CardType = Get("CardType"), EntryMode = Get("EntryMethod") };

        /// <summary>A field of the last response by name, empty when absent.</summary>
        public string Get(string key) => last == null ? string.Empty : last.Get(key);

        /// <summary>The request and response of the last exchange.</summary>
        public string GetTrace() => last == null ? string.Empty : last.Request + "\n" + last.Response;

        /// <summary>The trace with card numbers and track data blanked.</summary>
        public string GetRedactableTrace() => StandInDevice.Redact(GetTrace());

        /// <summary>The last response XML with card numbers blanked.</summary>
        public string GetRedactableResponseOrigin() => StandInDevice.Redact(last?.Response);

        /// <summary>The receipt lines of the last response, one per line.</summary>
        public string PrintReceiptData()
        {
            if (last?.Response == null) return string.Empty;
            var print = System.Xml.Linq.XDocument.Parse(last.Response).Root.Element("PrintData");
            if (print == null) return string.Empty;
            var sb = new System.Text.StringBuilder();
            foreach (var line in print.Elements()) sb.AppendLine(line.Value);
            return sb.ToString();
        }
    }
}
