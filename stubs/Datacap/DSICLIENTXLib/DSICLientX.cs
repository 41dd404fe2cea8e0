// Stand-in for Datacap's dsiClientX COM control (the processor link used for batch requests).
// ProcessTransaction hands the request XML to the simulated processor (DatacapStandIn.StandInDevice).
using DatacapStandIn;

namespace DSICLIENTXLib
{
    /// <summary>
    /// The dsiClientX control: connection settings and the transaction call.
    /// </summary>
    public class DSICLientX
    {
        public int HardwareComPort { get; set; }

        public string HardwareSoftName { get; set; }

        public int ScannerModel { get; set; }

        public string MerchID { get; set; }

        public int TimeoutMilliseconds { get; set; }

        public int EncryptionModel { get; set; }

        /// <summary>
        /// Sends the request XML and returns the response XML.
        /// </summary>
        public string ProcessTransaction(string requestXml)
        {
            return StandInDevice.Process(requestXml, new ControlSettings
            {
                MerchID = MerchID,
                HardwareComPort = HardwareComPort,
                HardwareSoftName = HardwareSoftName,
            }).Response;
        }
    }
}
