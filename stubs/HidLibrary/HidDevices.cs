// Stand-in for HidLibrary's HidDevices: the attached HID devices are one IDTech card reader
// (vendor 0x079B, product 0x003A), present while the setting VALRAVIA_HID_REPORTS names a file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace HidLibrary
{
    /// <summary>
    /// Lists the attached HID devices.
    /// </summary>
    public static class HidDevices
    {
        /// <summary>
        /// Name of the environment variable that holds the reader's input report file.
        /// </summary>
        public const string ReportFileSetting = "VALRAVIA_HID_REPORTS";

        internal const int ReaderVendorId = 0x079B;
        internal const int ReaderProductId = 0x003A;

        /// <summary>
        /// The attached devices with that vendor id and one of the product ids.
        /// </summary>
        public static IEnumerable<HidDevice> Enumerate(int vendorId, params int[] productIds)
        {
            var reportFile = Environment.GetEnvironmentVariable(ReportFileSetting);
            if (string.IsNullOrEmpty(reportFile) || !File.Exists(reportFile))
                yield break;

            if (vendorId == ReaderVendorId && (productIds.Length == 0 || productIds.Contains(ReaderProductId)))
                yield return new HidDevice(reportFile, "HID-compliant consumer control device");
        }
    }
}
