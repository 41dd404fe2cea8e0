using System;
using System.Globalization;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using ValraVia.Activities.Support.TransferObjects.Eft.Gallaria;

namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests
{
    /// <summary>
    /// The stream-level fields of a TStream request and its XML text. Fields set here are handed
    /// to the request object, which the serializer writes as the Transaction element.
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
        /// The request as TStream XML, without declaration or namespaces. The stream fields that
        /// are set are first handed to the request object, to its element of the same name.
        /// </summary>
        [XmlIgnore]
        public string XMLString
        {
            get
            {
                if (Transaction == null) Transaction = Activator.CreateInstance<T>();
                SetTransactionElement("InvoiceNo", InvoiceNo);
                SetTransactionElement("RefNo", RefNo);
                SetTransactionElement("OperatorID", OperatorID);
                SetTransactionElement("RecordNo", StoredCard != null ? StoredCard.RecordNumber : RecordNumber ?? (RecordNumberRequested ? "RecordNumberRequested" : null));
                SetTransactionElement("CardHolderPresentCode", CardholderPresentCode);
                SetTransactionElement("MarketCode", MarketCode);
                SetTransactionElement("Frequency", Frequency);
                SetTransactionElement("SecureDevice", DeviceInfo);
                SetTransactionElement("LaneID", LaneId);
                SetTransactionElement("IdleMessage", IdleMessage);
                SetTransactionElement("ProcessData", TransactionProcessID);
                SetTransactionElement("Track2", Track2Data);
                SetTransactionElement("Address", AvsStreet);
                SetTransactionElement("Zip", AvsZip);
                SetTransactionElement("AuthCode", AuthCode);
                SetTransactionElement("CustomerIP", CustomerIpAddress);
                if (Amount.HasValue)
                {
                    // The amount is the request's Purchase, or else the Purchase of its Amount part.
                    var purchase = Amount.Value.ToString("0.00", CultureInfo.InvariantCulture);
                    if (!SetTransactionElement("Purchase", purchase)) SetTransactionElement("Amount", new AmountRequestPart { Purchase = purchase });
                }

                var xml = new StringBuilder();
                using (var writer = XmlWriter.Create(xml, new XmlWriterSettings { OmitXmlDeclaration = true }))
                {
                    new XmlSerializer(GetType()).Serialize(writer, this, new XmlSerializerNamespaces(new[] { XmlQualifiedName.Empty }));
                }

                return xml.ToString();
            }
        }

        /// <summary>
        /// Sets the request object's property written as the named element, and its Specified
        /// flag. A fixed property keeps its value. False when the value is null or the request
        /// has no such element.
        /// </summary>
        private bool SetTransactionElement(string elementName, object value)
        {
            if (value == null) return false;
            foreach (var property in Transaction.GetType().GetProperties())
            {
                var element = (XmlElementAttribute)Attribute.GetCustomAttribute(property, typeof(XmlElementAttribute), false);
                if (element == null || element.ElementName != elementName) continue;
                property.SetValue(Transaction, property.PropertyType == typeof(string) ? Convert.ToString(value, CultureInfo.InvariantCulture) : value);
                var specified = Transaction.GetType().GetProperty(property.Name + "Specified");
                if (specified != null) specified.SetValue(Transaction, true);
                return true;
            }

            return false;
        }
    }
}
