using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using HidLibrary;
using ValraVia.Activities.Support;
using ValraVia.Activities.Support.DTO.Eft.Mobile;

namespace ValraVia.Activities.DeviceInteraction.IDTechMSR
{
    /// <summary>
    ///     The SecureHead MSR Device Reader
    /// </summary>
    public class IDTechMSRDeviceReader
    {
        /// <summary>
        ///     The MSR card complete event
        /// </summary>
        public event EventHandler<MSREventArgs> MSRCardCompleteEvent;

        /// <summary>
        ///     The MSR error card event
        /// </summary>
        public event EventHandler<DeviceErrorResponseEventArgs> MSRErrorEvent;

        /// <summary>
        /// The secured head MSR data
        /// </summary>
        private SecureHeadMSRData securedHeadMSRData;

        /// <summary>
        /// The MSR read data
        /// </summary>
        private bool stopListening;

        /// <summary>
        /// The listening loop started by OpenMSRDevice
        /// </summary>
        private Task listening;

        /// <summary>
        /// The read data
        /// </summary>
        private string readData;

        /// <summary>
        /// The hidIdTechMsrDevice
        /// </summary>
        private static HidDevice hidIdTechMsrDevice;

        /// <summary>
        /// Keeps the removal handler and a loop pass that opens the device apart.
        /// </summary>
        private static readonly object deviceLock = new object();

        /// <summary>
        /// Initializes a new instance of the <see cref="IDTechMSRDeviceReader" /> class.
        /// </summary>
        public IDTechMSRDeviceReader()
        {
        }

        /// <summary>
        /// Opens the msr device.
        /// </summary>
        public void OpenMSRDevice()
        {
            // The device handle is static, so every reader instance shares one device.
            ValraViaBridge.Instance.LogEvent("MSR Open Event", string.Format("Initial Listen to Card Swipes on the IDTech MSR."));

            var cts = new CancellationTokenSource();

            try
            {
                // The background task keeps calling ListenToIDTechMSRReader until stopListening
                // becomes true, which only CloseMSRDevice sets. A failure to open or read the
                // device ends it, logged and raised as the error event, so a waiting read ends.
                this.listening = Task.Run(() =>
                {
                    try
                    {
                        while (!this.stopListening)
                        {
                            this.ListenToIDTechMSRReader();
                        }
                    }
                    catch (Exception ex)
                    {
                        ValraViaBridge.Instance.LogExceptionEvent("MSR Open Event", null, ex.ToString());

                        if (this.MSRErrorEvent != null)
                        {
                            this.MSRErrorEvent(this, new DeviceErrorResponseEventArgs("IDTech Card Read Error", ex.Message));
                        }
                    }
                }, cts.Token);
            }
            catch (AggregateException ae)
            {
                ValraViaBridge.Instance.LogExceptionEvent("MSR Open Event", null, ae.ToString());
            }
            // The token is checked only before the task starts; the running loop never reads it.
            // For example, with 4 processors the delay is 4 * 525 = 2100 ms.
            cts.CancelAfter(Environment.ProcessorCount * 525);
        }

        /// <summary>
        /// Closes the MSR device.
        /// </summary>
        public void CloseMSRDevice()
        {
            ValraViaBridge.Instance.LogEvent("MSR Close Event", string.Format("Close Listen to Card Swipes on the IDTech MSR."));

            try
            {
                // The listening loop is stopped, and its last pass waited for, first, so it cannot
                // reopen the device disposed below.
                this.stopListening = true;
                this.listening?.Wait();

                if (hidIdTechMsrDevice == null) 
                    return;

                // This reader's handlers come off the device, so the next open adds the only pair.
                hidIdTechMsrDevice.Inserted -= HidIDTechMsrDeviceInserted;

                hidIdTechMsrDevice.Removed -= HidIDTechMsrDeviceRemovalEventHandler;

                if (hidIdTechMsrDevice.IsOpen)
                {
                    hidIdTechMsrDevice.Dispose();
                }
            }
            catch (Exception ex)
            {
                hidIdTechMsrDevice = null;

                ValraViaBridge.Instance.LogExceptionEvent("MSR Close Event", null, ex.ToString());

                return;
            }
        }

        #region Initialize Secuered Head
        /// <summary>
        /// Listens to the IDTech MSR reader.
        /// </summary>
        private void ListenToIDTechMSRReader()
        {
            lock (deviceLock)
            {
                this.GetDevice();

                // The device is opened only when it was found, is not already open and the reader is not
                // closing, so repeated loop passes and a closing reader do not reopen it. The lock keeps
                // the removal handler from clearing the handle meanwhile, so a removed device is not
                // opened again.
                var device = hidIdTechMsrDevice;

                if (device != null && !device.IsOpen && !this.stopListening)
                {
                    device.MonitorDeviceEvents = true;

                    device.Inserted += HidIDTechMsrDeviceInserted;

                    // The removal handler is added before the read starts, so it sees a removal that
                    // read reports.
                    device.Removed += HidIDTechMsrDeviceRemovalEventHandler;

                    device.OpenDevice();

                    // OnReport receives the next input report from the device.
                    device.ReadReport(OnReport);
                }
            }
        }
        #endregion

        #region OnReport
        private void OnReport(HidReport report)
        {
            this.ProcessInputReport(report);
        }
        #endregion

        #region HidDeviceInserted
        /// <summary>
        /// Handles the Inserted event of the hidDevice control.
        /// </summary>
        private void HidIDTechMsrDeviceInserted()
        {
            ValraViaBridge.Instance.LogEvent("IDTECH ReInserted Event", "IDTECH MSR Device Inserted");
        }
        #endregion

        #region HidDeviceRemovalEventHandler
        /// <summary>
        /// Handles the Removed event of the hidDevice control.
        /// </summary>
        private void HidIDTechMsrDeviceRemovalEventHandler()
        {
            // Clearing the static handle makes GetDevice enumerate again on the next loop pass. The lock
            // keeps a loop pass from opening the removed device again meanwhile.
            lock (deviceLock)
            {
                var removedDevice = hidIdTechMsrDevice;

                hidIdTechMsrDevice = null;

                removedDevice.Dispose();
            }

            ValraViaBridge.Instance.LogExceptionEvent("IDTech Removal Event" ,null, "IDTECH MSR Device Removed");
        }
        #endregion

        #region GetDevice
        /// <summary>
        /// Gets the device.
        /// </summary>
        private void GetDevice()
        {
            if (hidIdTechMsrDevice == null)
            {
                // This enumerates by USB vendor and product id and keeps the first match whose
                // description contains the consumer-control text. Other matching interfaces are
                // ignored.
                var usbDevices = HidDevices.Enumerate(0x079B, 0x003A).ToArray();

                for (int i = 0; i < usbDevices.Length; i++)
                {
                    if (usbDevices[i].Description.Contains("HID-compliant consumer control device"))
                    {
                        hidIdTechMsrDevice = usbDevices[i];

                        break;
                    }
                }
            }
        }
        #endregion

        #region ReadInputReport
        /// <summary>
        /// Reads and processes MSR Input Reports.
        /// </summary>
        private void ProcessInputReport(HidReport hidReport)
        {
            var buffer = new byte[1024];

            // This byte is overwritten by the report copy whenever the report is accepted.
            buffer[0] = MSRDataEntity.ReportId;

            this.securedHeadMSRData = new SecureHeadMSRData();

            // Reports that are empty or 1024 bytes or longer raise the error event instead. The
            // upper bound keeps the copy inside the buffer.
            if (hidReport.Exists && hidReport.Data.Length > 0 && hidReport.Data.Length < 1024)
            {
                hidReport.Data.CopyTo(buffer, 0);

                // Reports that pass the length check but fail this test raise the error event below.
                if (buffer[0] == MSRDataEntity.ReportId && this.IsGoodRead(buffer))
                {
                    // Byte 13 selects the decoder. An unknown value still raises the completion
                    // event, with no card data set.
                    switch (buffer[13])
                    {
                        // credit card
                        case 0xA1:
                            this.ShowStatus("Processing Response...");
                            securedHeadMSRData.CreditCardData = new MSRDataEntity().DecodeEncyrptedCreditCardData(buffer);
                            break;
                        // debit card
                        case 0xA3:
                            this.ShowStatus("Processing Response...");
                            securedHeadMSRData.DebitCardData = new MSRDataEntity().DecodeEncyrptedPINPadDebitCardData(buffer);
                            break;
                        // Gift card 
                        case 0xAE:
                            this.ShowStatus("Processing Response...");
                            securedHeadMSRData.GiftCardData = new MSRDataEntity().DecodeEncryptedPrivateProprietaryData(buffer);
                            break;
                        default:
                            break;

                    }

                    if (this.MSRCardCompleteEvent != null)
                    {
                        this.MSRCardCompleteEvent(this, new MSREventArgs(this.securedHeadMSRData, "Success"));
                    }

                    return;
                }

                // A bad swipe ends the read with the error event, as an empty or long report does.
                if (this.MSRErrorEvent != null)
                {
                    this.MSRErrorEvent(this, new DeviceErrorResponseEventArgs("IDTech Card Read Error", "IDTech Card Read Error - Bad Swipe !"));
                }
            }
            else
            {
                if (this.MSRErrorEvent != null)
                {
                    this.MSRErrorEvent(this, new DeviceErrorResponseEventArgs("IDTech Card Read Error", "IDTech Card Read Error - Length Greater than 1024 !"));
                }
            }
        }
        #endregion

        #region GetHexaDecimalBytes
        /// <summary>
        ///     Gets the hexa decimal bytes.
        /// </summary>
        /// <param name="hexaDecimalString">The hexa decimal string.</param>
        /// <returns>byte[][].</returns>
        private byte[] GetHexaDecimalBytes(string hexaDecimalString)
        {
            // An odd-length string is padded with a trailing '0', so "ABC" becomes "ABC0" and
            // gives the bytes 0xAB and 0xC0.
            if (hexaDecimalString.Length%2 != 0)
            {
                hexaDecimalString += '0';
            }
            return Enumerable.Range(0, hexaDecimalString.Length).Where(x => (x) % 2 == 0).Select(x => Convert.ToByte(hexaDecimalString.Substring(x, 2), 16)).ToArray();
        }
        #endregion

        #region  GetByteArrayToString
        /// <summary>
        ///     Gets the byte array to string.
        /// </summary>
        /// <param name="readData">The read data.</param>
        /// <param name="forAppending">if set to <c>true</c> [for appending].</param>
        /// <returns>System.String.</returns>
        private string GetByteArrayToString(byte[] readData, bool forAppending)
        {
            var str = new StringBuilder();

            // When forAppending is false, the length comes from bytes 1 and 2 of the data.
            var length = forAppending ? readData.Length : HiByte(readData);

            for (var x = 0; x < length; x++)
            {
                str.Append(string.Format("{0}", (char)readData[x]));
            }

            return str.ToString();
        }
        #endregion

        #region Utility Functions
        /// <summary>
        ///     Checks that the report holds a good read: a zero read status and a declared length
        ///     that reaches the card type and stays inside the buffer.
        /// </summary>
        /// <param name="readData">The read data.</param>
        /// <returns><c>true</c> when the report carries no read error.</returns>
        private bool IsGoodRead(byte[] readData)
        {
            var length = MSRDataEntity.DeclaredLength(readData);

            return readData[MSRDataEntity.StatusIndex] == 0 && length >= MSRDataEntity.FieldsIndex - 3 && length <= readData.Length - 3;
        }

        /// <summary>
        ///     His the byte.
        /// </summary>
        /// <param name="readData">The read data.</param>
        /// <returns>System.Byte.</returns>
        private Byte HiByte(byte[] readData)
        {
            // The cast keeps only the low 8 bits. For example, 0x01 and 0x2C combine to 300, which
            // returns 44.
            return (byte)((readData[1] << 8) | readData[2]);
        }

        /// <summary>
        ///     Shows the message as the status text and logs it.
        /// </summary>
        /// <param name="message">The message.</param>
        private void ShowStatus(string message)
        {
            // The status text and the event log always receive the same message.
            ValraViaBridge.Instance.StatusDisplayText = message;

            ValraViaBridge.Instance.LogEvent("MSR Event Display", message);
        }
        #endregion
    }
}
