using System;
using System.Linq;
using System.Xml.Linq;
using ValraVia.EPayment.TransactionDataSchema;

namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Responses
{
    /// <summary>
    /// A pin pad/processor reply (the RStream XML), read into the fields the commands use.
    /// </summary>
    public class GallariaResponse
    {
        /// <summary>
        /// CmdStatus of a reply that asks for the authorization to be taken by voice.
        /// </summary>
        public const string ErrorPromptForHostAuth = "ErrorPromptForHostAuth";

        /// <summary>
        /// An empty response, to be filled by BuildGallariaResponses or a later parse.
        /// </summary>
        public GallariaResponse()
        {
            InputData = new GallariaInputData();
            PrintReceipt = new GallariaPrintReceipt();
        }

        /// <summary>
        /// Reads the response XML. A reply that cannot be read becomes an error with a negative
        /// result code.
        /// </summary>
        public GallariaResponse(string resultXml) : this()
        {
            XElement root;
            try
            {
                root = XDocument.Parse(resultXml ?? string.Empty).Root;
            }
            catch (Exception)
            {
                BuildGallariaResponses(-1, "Unreadable response", true, false);
                return;
            }

            var cmd = root.Element("CmdResponse");
            var tran = root.Element("TranResponse");
            string Cmd(string name) => (string)cmd?.Element(name);
            string Tran(string name) => (string)tran?.Element(name);

            int result;
            IResult = int.TryParse(Cmd("DSIXReturnCode"), out result) ? result : -1;
            CmdStatus = Cmd("CmdStatus");
            TextResponse = Cmd("TextResponse");
            ResponseOrigin = Cmd("ResponseOrigin") == "Client" ? ResponseOrigin.Client : ResponseOrigin.Server;
            ApprovalCode = Tran("AuthCode");
            UplTranId = Tran("ProcessData");
            RecordNumber = Tran("RecordNo");
            InputData.BatchNo = Tran("BatchNo");

            var lines = root.Element("PrintData")?.Elements().Select(e => e.Value).ToArray();
            if (lines != null && lines.Length > 0)
            {
                PrintReceipt.IsValidResponseMessage = true;
                RawDetailData = string.Join("\n", lines);
                InputData.RawDetailAsArray = System.Text.Encoding.UTF8.GetBytes(RawDetailData);
            }

            // Chip replies carry the EMV tags; an approval the card made without the host is offline.
            var tags = tran?.Elements().Select(e => e.Name.LocalName).Where(GallariaEmvData.TagNames.Contains).ToList();
            if (tags != null && tags.Any(t => t != "EntryMethod"))
            {
                EmvData = new GallariaEmvData { Tags = tags };
                IsOffline = ResponseOrigin == ResponseOrigin.Client;
            }
        }

        /// <summary>The control's result code; below zero when the request never reached the host.</summary>
        public int IResult { get; private set; }

        public string CmdStatus { get; set; }

        public string TextResponse { get; private set; }

        /// <summary>The processor's process id of the transaction.</summary>
        public string UplTranId { get; private set; }

        /// <summary>The record number of the transaction, by which a later void refers to it.</summary>
        public string RecordNumber { get; private set; }

        /// <summary>The receipt text.</summary>
        public string RawDetailData { get; set; }

        public ResponseOrigin ResponseOrigin { get; set; }

        public string ApprovalCode { get; private set; }

        /// <summary>The masked card number, appended after the card input is cleared.</summary>
        public string AccountNumber { get; set; }

        public string CardType { get; set; }

        /// <summary>Approved with an authorization code.</summary>
        public bool ValidAuthorizationResult => IsApproved() && !string.IsNullOrEmpty(ApprovalCode);

        /// <summary>The EPayment record of the transaction (facade module only).</summary>
        public EPaymentRecord TransactionResult { get; set; }

        public GallariaInputData InputData { get; private set; }

        public GallariaPrintReceipt PrintReceipt { get; private set; }

        /// <summary>The chip data, or null for a reply without EMV tags.</summary>
        public GallariaEmvData EmvData { get; private set; }

        /// <summary>Null when the reply has no chip data.</summary>
        public bool? IsOffline { get; private set; }

        /// <summary>Set when the cashier confirmed the receipt.</summary>
        public bool IsReceiptConfirmed { get; set; }

        public bool IsApproved()
        {
            return CmdStatus == "Approved" || CmdStatus == "PartiallyApproved";
        }

        public bool IsEmv()
        {
            return EmvData != null;
        }

        /// <summary>
        /// Fills the response from a result made on this side (no reply from the device).
        /// </summary>
        public void BuildGallariaResponses(int resultCode, string textResponse, bool isError, bool clearInputData)
        {
            IResult = resultCode;
            TextResponse = textResponse;
            if (isError) CmdStatus = "Error";
            if (clearInputData) InputData = new GallariaInputData();
        }
    }
}
