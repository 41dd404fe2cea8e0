// Stand-in for HidLibrary's HidReport: the bytes of one input report read from the report file.
namespace HidLibrary
{
    /// <summary>
    /// One input report of a HID device.
    /// </summary>
    public class HidReport
    {
        internal HidReport(byte[] data)
        {
            Data = data;
        }

        public bool Exists
        {
            get { return Data != null; }
        }

        public byte[] Data { get; private set; }
    }
}
