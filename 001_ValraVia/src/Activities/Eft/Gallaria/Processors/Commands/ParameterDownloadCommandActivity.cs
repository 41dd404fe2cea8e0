/*
 * Runs a parameter download to the secure pin pad and reports the outcome in a GallariaResponse.
 * Execute configures a DsiEMVX for the terminal type and sends the request. It resends up to twice
 * more while the reply is Declined, then waits ten seconds before returning. Any exception,
 * including an unparseable status, is logged and turned into a response whose CmdStatus is
 * "Cancelled". BuildAlert separately supplies a success message view.
 */
using System;
using System.Composition;
using System.Threading;
using System.Windows;
using DSIEMVXLib;
using ValraVia.Activities.Support;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Responses;
using ValraVia.Activities.Support.Enums.Configuration;
using ValraVia.Activities.Support.Enums.Eft.Gallaria;
using ValraVia.Activities.Support.TransferObjects.Eft.Gallaria;
using ValraVia.Activities.Views;
using ValraVia.Resources;
using NLog;
using IResultActivity = ValraVia.Activities.Support.IResultActivity<ValraVia.Activities.Support.DTO.Eft.Gallaria.Responses.GallariaResponse>;

namespace ValraVia.Activities.Eft.Gallaria.Processors.Commands
{
    [Export(typeof(IResultActivity))]
    public partial class ParameterDownloadCommandActivity : IResultActivity
    {
        #region Interface Implementations

        public GallariaResponse Execute()
        {
            try
            {
                // Created before anything can throw, so the catch block always has a response to
                // mark as cancelled.
                GallariaResponse = new GallariaResponse();


                // Initialize the pin pad and load the pin pad
                GallariaEmvProcessor = new DsiEMVX
                {
                    HardwareSoftName = @"NCOM1",
                    HardwareComPort = PhysicalDeviceSerialPortNumber,
                    TimeoutMilliseconds = 6 * Time.ThirtyThousandMillisecondTimeout,
                    SecureDeviceName = SecureDeviceTerminalType.GetNameForSolutionsConnectSecureDevice(),
                    MerchID = ConfigurationHelper.TerminalSerialNumber
                };

                // MX915 switches to NUSB on port 1. EFT105 and EFT107 use scanner model 2 on
                // non-Windows hosts and 0 on Windows, where ArgAsString is left unset. EFT205 uses
                // 0, and SureSwipe or SureSwipePro use 1. Every other branch sets ArgAsString to
                // "8", and unlisted types keep the initializer's values.
                if (SecureDeviceTerminalType != TerminalType.Mx915)
                {
                    if (SecureDeviceTerminalType == TerminalType.Eft105 || SecureDeviceTerminalType == TerminalType.Eft107)
                    {
                        OperatingSystem os = Environment.OSVersion;
                        if (os.Platform != PlatformID.Win32NT)
                        {
                            GallariaEmvProcessor.ScannerModel = 2;
                            GallariaEmvProcessor.ArgAsString = "8";
                        }
                        else
                        {
                            GallariaEmvProcessor.ScannerModel = 0;
                        }
                    }

                    if (SecureDeviceTerminalType == TerminalType.Eft205)
                    {
                        GallariaEmvProcessor.ScannerModel = 0;
                        GallariaEmvProcessor.ArgAsString = "8";
                    }

                    if (SecureDeviceTerminalType == TerminalType.SureSwipe || SecureDeviceTerminalType == TerminalType.SureSwipePro)
                    {
                        GallariaEmvProcessor.ScannerModel = 1;
                        GallariaEmvProcessor.ArgAsString = "8";
                    }
                }
                else
                {
                    GallariaEmvProcessor.HardwareSoftName = @"NUSB";
                    GallariaEmvProcessor.HardwareComPort = 1;
                    GallariaEmvProcessor.ArgAsString = "8";
                }

                GallariaResponse = SendParameterDownloadRequest();


                // Enum.Parse throws if CmdStatus is not a TransactionStatus name, which lands in
                // the catch. A Declined reply is resent at most twice, so the request goes out at
                // most three times, and the last reply is kept whatever its status.
                if ((TransactionStatus)(Enum.Parse(typeof(TransactionStatus), GallariaResponse.CmdStatus)) == TransactionStatus.Declined)
                {
                    GallariaEmvProcessor.ArgAsString = "8";
                    GallariaResponse = SendParameterDownloadRequest();
                }
                if ((TransactionStatus)(Enum.Parse(typeof(TransactionStatus), GallariaResponse.CmdStatus)) == TransactionStatus.Declined)
                {
                    GallariaEmvProcessor.ArgAsString = "8";
                    GallariaResponse = SendParameterDownloadRequest();
                }
                // Blocks the calling thread for ten seconds after the download, including when the
                // final reply was still Declined.
                Thread.Sleep(10000);
                logger.Info(@"Parameter Download Request Completed");
            }
            catch (Exception ex)
            {
                logger.Error(String.Format("Parameter Download Request Failed - {0}", ex.Message));
                logger.Info(@"Parameter Download Request Cancelled");
                // If a resend threw, this marks the previous reply as Cancelled rather than a
                // fresh one.
                GallariaResponse.CmdStatus = "Cancelled";
                return GallariaResponse;
            }
            return GallariaResponse;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Success-type view headed Pin_Pad_Updated, with only an OK button and with the area
        /// header and body collapsed; Execute does not build or show it.
        /// </summary>
        public MessageView BuildAlert()
        {
            return new MessageView
                   {
                       MessageHeader = Strings.Pin_Pad_Updated,
                       AreaHeaderVisibility = Visibility.Collapsed,
                       BodyVisibility = Visibility.Collapsed,
                       MessageType = MessageType.Success,
                       PrimaryButtonText = Strings.OK,
                       ShowPrimaryButton = true,
                       ShowSecondaryButton = false,
                   };
        }

        #endregion

        #region Properties

        public DsiEMVX GallariaEmvProcessor { get; set; }

        public int PhysicalDeviceSerialPortNumber { get; set; }

        public TerminalType SecureDeviceTerminalType { get; set; }

        #endregion
    }
}
