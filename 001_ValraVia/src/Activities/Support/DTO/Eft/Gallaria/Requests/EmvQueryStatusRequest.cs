using System.Xml.Serialization;

namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests
{
    /// <summary>
    /// Asks for the status of an earlier transaction, found by invoice number.
    /// </summary>
    public class EmvQueryStatusRequest
    {
        [XmlElement("TranCode")]
        public string TransactionCode
        {
            get { return "EMVQueryStatus"; }
            set { }
        }

        /// <summary>The invoice of the transaction asked about.</summary>
        [XmlElement("InvoiceNo")] public string InvoiceNo { get; set; }
    }
}
