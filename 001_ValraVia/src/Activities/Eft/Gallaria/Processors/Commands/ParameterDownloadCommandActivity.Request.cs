/*
 * Builds an EMV parameter download admin request from the terminal serial number and the
 * processor's secure device name and COM port, serializes it to XML text, hands that text to
 * GallariaEmvProcessor.ProcessTransaction, and wraps the reply in a GallariaResponse that is
 * logged and returned. Its values come from static members of ConfigurationHelper and
 * GallariaEmvProcessor, so those must be set up before the method runs.
 */
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using NLog;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Responses;
using ValraVia.Activities.Support.TransferObjects.Eft.Gallaria;

namespace ValraVia.Activities.Eft.Gallaria.Processors.Commands
{
    /// <summary>
    /// The parameter download request sent to the pin pad.
    /// </summary>
    public partial class ParameterDownloadCommandActivity
    {
        /// <summary>
        /// One logger per instance, named after the class by GetCurrentClassLogger; it records each
        /// download's status and reply text.
        /// </summary>
        private readonly NLog.Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>The reply to the last download.</summary>
        public GallariaResponse GallariaResponse { get; set; }

        /// <summary>
        /// Sends the EMV parameter download admin request through the control and reads the reply.
        /// </summary>
        private GallariaResponse SendParameterDownloadRequest()
        {
            var request = new GallariaAdminRequest<EmvParameterDownloadRequest>
            {
                Admin = new EmvParameterDownloadRequest
                {
                    MerchantId = ConfigurationHelper.TerminalSerialNumber,
                    TransactionCode = "EMVParamDownload",
                    SecureDeviceLabel = GallariaEmvProcessor.SecureDeviceName,
                    DeviceComPort = GallariaEmvProcessor.HardwareComPort.ToString(),
                    SequenceNumber = "0010010010"
                }
            };
            var xml = new StringBuilder();
            // The XML declaration is left out, and the namespace set holds only an empty name, so
            // the serializer writes no xmlns attributes and the text starts at the request's root
            // element.
            using (var writer = XmlWriter.Create(xml, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                new XmlSerializer(request.GetType()).Serialize(writer, request, new XmlSerializerNamespaces(new[] { XmlQualifiedName.Empty }));
            }

            // The reply text is parsed by the GallariaResponse constructor; this method returns
            // the object and does not assign it to the GallariaResponse property.
            var response = new GallariaResponse(GallariaEmvProcessor.ProcessTransaction(xml.ToString()));
            logger.Info(string.Format("Parameter download {0} {1}", response.CmdStatus, response.TextResponse));
            return response;
        }
    }
}
