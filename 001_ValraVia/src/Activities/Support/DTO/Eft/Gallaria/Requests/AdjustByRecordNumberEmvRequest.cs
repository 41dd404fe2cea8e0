using System.Globalization;
using System.Xml.Serialization;

namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests
{
    /// <summary>
    /// Adjusts an EMV sale by its record number; Amount holds the original purchase, and the
    /// adjustment is sent as the gratuity on top of it.
    /// </summary>
    public class AdjustByRecordNumberEmvRequest
    {
        public AdjustByRecordNumberEmvRequest()
        {
        }

        public AdjustByRecordNumberEmvRequest(string invoiceNo, string operatorId, decimal originalPurchaseAmount)
        {
            InvoiceNo = invoiceNo;
            OperatorID = operatorId;
            Amount = new AmountRequestPart { Purchase = originalPurchaseAmount.ToString("0.00", CultureInfo.InvariantCulture) };
        }

        [XmlElement("TranCode")]
        public string TransactionCode
        {
            get { return "EMVAdjustByRecordNo"; }
            set { }
        }

        [XmlElement("InvoiceNo")] public string InvoiceNo { get; set; }

        [XmlElement("OperatorID")] public string OperatorID { get; set; }

        /// <summary>The stored card's record number, on the stored-card path.</summary>
        [XmlElement("RecordNo")] public string RecordNumber { get; set; }

        [XmlElement("Amount")] public AmountRequestPart Amount { get; set; }
    }
}
