using System.Xml.Linq;
using NLog;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Responses;
using ValraVia.Activities.Support.TransferObjects.Eft.Gallaria;

namespace ValraVia.Activities.Eft.Gallaria.Processors.Commands
{
    /// <summary>
    /// The batch summary request sent to the processor.
    /// </summary>
    public partial class BatchSummaryCommandActivity
    {
        private readonly NLog.Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Sends the batch summary admin request and reads the reply. The first try names the pin
        /// pad's port; the retry after a failed send leaves it out.
        /// </summary>
        private GallariaResponse SendBatchSummaryRequest(bool includeDevicePort)
        {
            var admin = new XElement("Admin",
                new XElement("MerchantID", ClientXProcessor.MerchID),
                new XElement("TranCode", "BatchSummary"));
            if (includeDevicePort) admin.Add(new XElement("ComPort", ClientXProcessor.HardwareComPort));
            var response = new GallariaResponse(ClientXProcessor.ProcessTransaction(new XElement("TStream", admin).ToString(SaveOptions.DisableFormatting)));
            logger.Info(string.Format("BatchSummary {0} {1}", response.CmdStatus, response.TextResponse));
            return response;
        }
    }
}
