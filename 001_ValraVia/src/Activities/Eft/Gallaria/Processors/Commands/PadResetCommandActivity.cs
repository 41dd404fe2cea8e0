/*
 * Sends an OSSUSPD action to the EMV pin pad and returns the device's reply unchanged. Execute
 * configures a new DsiEMVX from Settings and ConfigurationHelper and picks a scanner model for the
 * target device. It then sends the action with the ThirtyThousandMillisecondTimeout constant and
 * parses the result string into GallariaResponse. The logging context pushed at the start is
 * popped on both the normal and the exception path.
 */
using System;
using System.Composition;
using System.Diagnostics;
using System.Reflection;
using DSIEMVXLib;
using InStore.SimpleLogging;
using NLog;
using ValraVia.Activities.Support;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Responses;
using ValraVia.Activities.Support.Enums.Eft.Gallaria;
using ValraVia.Activities.Support.TransferObjects.Eft.Gallaria;
using IResultActivity = ValraVia.Activities.Support.IResultActivity<ValraVia.Activities.Support.DTO.Eft.Gallaria.Responses.GallariaResponse>;
using NewRelic.Api.Agent;

namespace ValraVia.Activities.Eft.Gallaria.Processors.Commands
{
    [Export(typeof(IResultActivity))]
    public partial class PadResetCommandActivity : IResultActivity
    {
        
        [Trace]
        public GallariaResponse Execute()
        {
            MethodBase methodBase = MethodBase.GetCurrentMethod();
            string methodSignature = String.Format("{0} In {1} on {2} with {3}", methodBase.ReflectedType, methodBase.Name, methodBase.Module, TransactionType);
            logger.Trace(methodSignature);
            MdcLogger.PushOperationContext("METHOD", methodBase.Name);

            // Assigned before the device call, so the property holds an empty response rather than
            // a stale one if that call throws.
            GallariaResponse = new GallariaResponse();

            GallariaEmvProcessor = new DsiEMVX();

            GallariaEmvProcessor.HardwareComPort = Settings.PhysicalDeviceSerialPortNumber;
            // Non-mobile targets use NCOM1 and mobile targets use /dev/ttySAC6, with the port
            // number from settings in both cases.
            GallariaEmvProcessor.HardwareSoftName = Settings.TargetDevice != TargetDevice.Mobile ? "NCOM1" : "/dev/ttySAC6";
            GallariaEmvProcessor.MerchID = ConfigurationHelper.TerminalSerialNumber;
            logger.Info(String.Format("[PadResetCommandActivity][COMPORT][{0}]", GallariaEmvProcessor.HardwareComPort));

            // Mobile Smartpad gets scanner model 2 on non-Windows hosts and 0 on Windows, and
            // mobile Core or SmartPOS gets 0. Otherwise an EFT105 with SEDInstalled false, or an
            // MX915, gets 0 and SureSwipe gets 1. Any other pin pad keeps the processor's default.
            if (Settings.TargetDevice == TargetDevice.Mobile && Settings.TargetDeviceType == TargetDeviceType.Smartpad)
            {
                OperatingSystem os = Environment.OSVersion;
                if (os.Platform != PlatformID.Win32NT)
                {
                    GallariaEmvProcessor.ScannerModel = 2;
                }
                else
                {
                    GallariaEmvProcessor.ScannerModel = 0;
                }
            }
            else if (Settings.TargetDevice == TargetDevice.Mobile && (Settings.TargetDeviceType == TargetDeviceType.Core || Settings.TargetDeviceType == TargetDeviceType.SmartPOS))
            {
                GallariaEmvProcessor.ScannerModel = 0;
            }
            else
            {
                if ((Settings.PinPadDeviceType == TargetDeviceSecureModel.EFT105 && !ConfigurationData.Settings.SEDInstalled) || Settings.PinPadDeviceType == TargetDeviceSecureModel.MX915)
                    GallariaEmvProcessor.ScannerModel = 0;
                else if (Settings.PinPadDeviceType == TargetDeviceSecureModel.SureSwipe)
                    GallariaEmvProcessor.ScannerModel = 1;
            }

            GallariaEmvProcessor.TimeoutMilliseconds = Time.ThirtyThousandMillisecondTimeout;

            string action = "<Action><ActionType>OSSUSPD</ActionType></Action>";
            string strResult;
            try
            {
                strResult = GallariaEmvProcessor.ProcessTransaction(action);
            }
            catch
            {
                // A pin pad call that throws pops the context pushed above as well.
                MdcLogger.PopOperationContext("METHOD");
                throw;
            }

            // The reply's status is not inspected here; a failed reset is returned to the caller
            // like any other reply.
            GallariaResponse = new GallariaResponse(strResult);

            logger.Info(methodSignature);
            MdcLogger.PopOperationContext("METHOD");
            return GallariaResponse;
        }

        /// <summary>
        /// Replaced with a new instance on every Execute call.
        /// </summary>
        public DsiEMVX GallariaEmvProcessor { get; set; }
    }
}
