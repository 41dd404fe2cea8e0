/*
 * Requests a batch summary from the payment client and turns an approved reply into receipt text.
 * Execute builds a DSICLientX from ConfigurationHelper and adjusts its port, device name and
 * models for mobile targets. It then sends the request, retries once on a negative IResult and,
 * when approved, rewrites RawDetailData. A failure in the first send is caught and returned as a
 * client-origin error response rather than thrown. The result is also kept in the GallariaResponse
 * property.
 */
using System;
using System.Composition;
using System.Linq;
using DSICLIENTXLib;
using ValraVia.Activities.Support;
using ValraVia.Activities.Support.DTO.Eft.Helpers;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Responses;
using ValraVia.Activities.Support.Enums.Eft.Gallaria;
using ValraVia.Activities.Support.TransferObjects.Eft.Gallaria;
using ValraVia.EPayment.TransactionDataSchema;
using NLog;
using IResultActivity = ValraVia.Activities.Support.IResultActivity<ValraVia.Activities.Support.DTO.Eft.Gallaria.Responses.GallariaResponse>;
using GallariaReceiptType = ValraVia.Activities.Support.DTO.Eft.Gallaria.Card.Receipts.GallariaReceiptType;

namespace ValraVia.Activities.Eft.Gallaria.Processors.Commands
{
    [Export(typeof(IResultActivity))]
    public partial class BatchSummaryCommandActivity : IResultActivity
    {
        protected string mercuryPaymentAddress;

        public GallariaResponse Execute()
        {
            GallariaResponse = new GallariaResponse();

            try
            {
                // These defaults apply to every target; the mobile branch below only overrides
                // them.
                ClientXProcessor = new DSICLientX
                {
                    HardwareComPort = ConfigurationHelper.HardwareComPort,
                    TimeoutMilliseconds = 300 * Time.MillisecondsInASecond,
                    MerchID = ConfigurationHelper.TerminalSerialNumber
                };

                // On mobile, non-Windows hosts change the device only when the terminal serial
                // starts with "4": the CERT environment (any letter case) gets /dev/ttyUSB on port
                // 1, any other gets /dev/ttyACM on port 0. Windows hosts keep the port and set the
                // scanner and encryption models instead. Non-mobile targets keep the defaults.
                if (Settings.TargetDevice == TargetDevice.Mobile)
                {
                    OperatingSystem os = Environment.OSVersion;
                    if (os.Platform != PlatformID.Win32NT)
                    {
                        if (ConfigurationHelper.TerminalSerialNumber.StartsWith("4"))
                        {
                            if (ConfigurationHelper.Environment.Equals("CERT", StringComparison.OrdinalIgnoreCase))
                            {
                                ClientXProcessor.HardwareSoftName = @"/dev/ttyUSB";
                                ClientXProcessor.HardwareComPort = 1;
                            }
                            else
                            {
                                ClientXProcessor.HardwareSoftName = @"/dev/ttyACM";
                                ClientXProcessor.HardwareComPort = 0;
                            }

                            ClientXProcessor.ScannerModel = 2;
                            ClientXProcessor.MerchID = ConfigurationHelper.TerminalSerialNumber;
                        }
                    }
                    else
                    {
                        ClientXProcessor.ScannerModel = 0;
                        ClientXProcessor.MerchID = ConfigurationHelper.TerminalSerialNumber;
                        ClientXProcessor.EncryptionModel = 1;
                    }
                }

                // The first attempt passes true to SendBatchSummaryRequest. If IResult comes back
                // negative, the call is retried once with false.
                GallariaResponse = SendBatchSummaryRequest(true);
            }
            catch (Exception ex)
            {
                // The exception text becomes the response text, and the fixed code 200002 is
                // passed through as-is.
                GallariaResponse.ResponseOrigin = ResponseOrigin.Client;
                GallariaResponse.BuildGallariaResponses(200002, String.Format("{0}", ex.Message), true, true);
                logger.Error(String.Format("BatchSummary Request Failed - {0}", ex.Message), GallariaResponse);
                return GallariaResponse;
            }

            // This retry runs after the try block, so an exception from it reaches the caller
            // instead of becoming an error response.
            if (GallariaResponse.IResult < 0)
            {
                GallariaResponse = SendBatchSummaryRequest(false);
            }


            // CmdStatus holds the status as its enum name, so it is matched against the name. An
            // approved reply gets RawDetailData rebuilt as the trimmed receipt text, then the
            // process id field from UplTranId, then the date-time field read from the same raw
            // detail.
            if (GallariaResponse.CmdStatus == TransactionStatus.Approved.ToString())
            {
                var receiptDateTime = GallariaReceiptType.GetDateTimeAsText(GallariaResponse.InputData.RawDetailAsArray);

                var processIdField = new ProcessIdField(GallariaResponse.UplTranId);
                var dateTimeField = new DateTimeField(receiptDateTime);

                GallariaResponse.RawDetailData = String.Concat(ReceiptLineHelper.Trim(GallariaReceiptType.GetTextFor(GallariaResponse.InputData.RawDetailAsArray), true),
                                                             processIdField,
                                                             dateTimeField);
            }

            return GallariaResponse;
        }

        public GallariaResponse GallariaResponse { get; set; }

        protected DSICLientX ClientXProcessor { get; private set; }
    }
}
