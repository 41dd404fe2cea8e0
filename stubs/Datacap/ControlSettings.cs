// Stand-in for the Datacap pin pad: the settings of the control that sends a request.
namespace DatacapStandIn
{
    /// <summary>
    /// The settings of the control that sends a request (the fields the library sets on it).
    /// </summary>
    internal class ControlSettings
    {
        public string MerchID;
        public int HardwareComPort;
        public string HardwareSoftName;
        public string ArgAsString;
        public string SecureDeviceName;
    }
}
