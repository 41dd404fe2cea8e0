using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using ValraVia.Activities.Support.TransferObjects.Eft.Gallaria;

namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests
{
    /// <summary>
    /// The stream-level fields of a TStream request and its XML text. Fields set here are written
    /// into the Transaction element over what the request object holds.
    /// </summary>
    public partial class GallariaRequest<T>
    {
        public GallariaRequest()
        {
        }

        public GallariaRequest(T transaction)
        {
            Transaction = transaction;
        }

        /// <summary>
        /// A request paid with a stored card: the record number stands in for the card.
        /// </summary>
        public GallariaRequest(T transaction, StoredCardRequest storedCardRequest) : this(transaction)
        {
            StoredCard = storedCardRequest;
        }

        [XmlIgnore] public StoredCardRequest StoredCard { get; private set; }

        [XmlIgnore] public string InvoiceNo { get; set; }

        [XmlIgnore] public string RefNo { get; set; }

        [XmlIgnore] public string OperatorID { get; set; }

        /// <summary>Asks the processor for a record number (card token) with the reply.</summary>
        [XmlIgnore] public bool RecordNumberRequested { get; set; }

        [XmlIgnore] public CardHolderPresentCode? CardholderPresentCode { get; set; }

        [XmlIgnore] public MarketCode? MarketCode { get; set; }

        [XmlIgnore] public FrequencyType? Frequency { get; set; }

        [XmlIgnore] public string RecordNumber { get; set; }

        [XmlIgnore] public string DeviceInfo { get; set; }

        [XmlIgnore] public string LaneId { get; set; }

        [XmlIgnore] public string IdleMessage { get; set; }

        [XmlIgnore] public string TransactionProcessID { get; set; }

        [XmlIgnore] public string Track2Data { get; set; }

        [XmlIgnore] public string AvsStreet { get; set; }

        [XmlIgnore] public string AvsZip { get; set; }

        [XmlIgnore] public string AuthCode { get; set; }

        [XmlIgnore] public string CustomerIpAddress { get; set; }

        /// <summary>The purchase amount, when the request object does not carry it.</summary>
        [XmlIgnore] public decimal? Amount { get; set; }

        /// <summary>
        /// The request as TStream XML, without declaration or namespaces.
        /// </summary>
        [XmlIgnore]
        public string XMLString
        {
            get
            {
                if (Transaction == null) Transaction = Activator.CreateInstance<T>();
                var sb = new System.Text.StringBuilder();
                using (var writer = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
                {
                    new XmlSerializer(GetType()).Serialize(writer, this, new XmlSerializerNamespaces(new[] { XmlQualifiedName.Empty }));
                }

                var root = XElement.Parse(sb.ToString());
                var transaction = root.Element("Transaction");
                void Set(string name, object value)
                {
                    if (value != null) transaction.SetElementValue(name, Convert.ToString(value, CultureInfo.InvariantCulture));
                }

                Set("InvoiceNo", InvoiceNo);
                Set("RefNo", RefNo);
                Set("OperatorID", OperatorID);
                Set("RecordNo", StoredCard != null ? StoredCard.RecordNumber : RecordNumber ?? (RecordNumberRequested ? "RecordNumberRequested" : null));
                Set("CardHolderPresentCode", CardholderPresentCode);
                Set("MarketCode", MarketCode);
                Set("Frequency", Frequency);
                Set("SecureDevice", DeviceInfo);
                Set("LaneID", LaneId);
                Set("IdleMessage", IdleMessage);
                Set("ProcessData", TransactionProcessID);
                Set("Track2", Track2Data);
                Set("Address", AvsStreet);
                Set("Zip", AvsZip);
                Set("AuthCode", AuthCode);
                Set("CustomerIP", CustomerIpAddress);
                if (Amount.HasValue)
                {
                    var amount = Amount.Value.ToString("0.00", CultureInfo.InvariantCulture);
                    if (transaction.Element("Purchase") != null) transaction.SetElementValue("Purchase", amount);
                    else
                    {
                        if (transaction.Element("Amount") == null) transaction.Add(new XElement("Amount"));
                        transaction.Element("Amount").SetElementValue("Purchase", amount);
                    }
                }

                return root.ToString(SaveOptions.DisableFormatting);
            }
        }
    }
}
