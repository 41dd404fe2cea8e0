using System.Xml.Serialization;

namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests
{
    /// <summary>
    /// Base for EBT requests; each request type fixes its card type and TranCode. The other
    /// fields come from the request stream the EBT commands fill; only the sale request carries
    /// Frequency and RecordNo.
    /// </summary>
    public abstract class EBTBaseRequest
    {
        [XmlElement("CardType")]
        public abstract string CardType { get; set; }

        [XmlElement("TranCode")]
        public abstract string TransactionCode { get; set; }

        [XmlElement("InvoiceNo")] public string InvoiceNo { get; set; }

        [XmlElement("RefNo")] public string RefNo { get; set; }

        [XmlElement("OperatorID")] public string OperatorID { get; set; }

        [XmlElement("CardHolderPresentCode")] public string CardholderPresentCode { get; set; }

        [XmlElement("MarketCode")] public string MarketCode { get; set; }

        [XmlElement("SecureDevice")] public string DeviceInfo { get; set; }

        [XmlElement("LaneID")] public string LaneId { get; set; }

        [XmlElement("IdleMessage")] public string IdleMessage { get; set; }

        [XmlElement("ProcessData")] public string TransactionProcessID { get; set; }

        [XmlElement("Track2")] public string Track2Data { get; set; }

        [XmlElement("Address")] public string AvsStreet { get; set; }

        [XmlElement("Zip")] public string AvsZip { get; set; }

        [XmlElement("AuthCode")] public string AuthCode { get; set; }

        [XmlElement("CustomerIP")] public string CustomerIpAddress { get; set; }

        [XmlElement("Amount")] public AmountRequestPart Amount { get; set; }
    }
}
