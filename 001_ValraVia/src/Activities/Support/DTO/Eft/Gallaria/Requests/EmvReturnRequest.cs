/*
 * Describes an EMV return as XML elements for XmlSerializer. The parameterless constructor lets
 * the serializer create instances. The other constructor fills the invoice, the operator and the
 * purchase amount. A null property, Amount included, is left out of the XML.
 */
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;
using ValraVia.Activities.Support.TransferObjects.Eft.Gallaria;

namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests
{
    /// <summary>
    /// EMV return; the amount is written only when the request is made with one.
    /// </summary>
    public class EmvReturnRequest
    {
        public EmvReturnRequest()
        {
        }

        public EmvReturnRequest(string invoiceNo, string operatorId, decimal amount)
        {
            InvoiceNo = invoiceNo;
            OperatorID = operatorId;
            // The amount is formatted with two decimals and a dot whatever the machine's culture:
            // 12.5m becomes "12.50" and 3.456m becomes "3.46".
            Amount = new AmountRequestPart { Purchase = amount.ToString("0.00", CultureInfo.InvariantCulture) };
        }

        [XmlElement("TranCode")]
        public string TransactionCode
        {
            // TranCode is always EMVReturn. The empty setter keeps the property read-write, which
            // XmlSerializer needs before it will write the element.
            get { return "EMVReturn"; }
            set { }
        }

        [XmlElement("InvoiceNo")] public string InvoiceNo { get; set; }

        [XmlElement("OperatorID")] public string OperatorID { get; set; }

        [XmlElement("ClerkID")] public string ClerkId { get; set; }

        /// <summary>The stored card's record number, on the stored-card path.</summary>
        [XmlElement("RecordNo")] public string RecordNumber { get; set; }

        [XmlElement("Amount")] public AmountRequestPart Amount { get; set; }

        [XmlElement("EMVCrypt")] public string EmvCrypt { get; set; }

        [XmlElement("CardDataSource")] public string EmvCardDataSourceType { get; set; }

        [XmlElement("ProcessData")] public string ProcessId { get; set; }

        [XmlElement("AuthCode")] public string AuthorizationCode { get; set; }

        [XmlElement("Address")] public string AvsStreet { get; set; }

        [XmlElement("Zip")] public string AvsZip { get; set; }

        /// <summary>Written only when set to other than the card-read default.</summary>
        [XmlElement("EntryMode"), DefaultValue(CardEntryMode.CardRead)]
        public CardEntryMode CardEntryMode { get; set; }
    }
}
