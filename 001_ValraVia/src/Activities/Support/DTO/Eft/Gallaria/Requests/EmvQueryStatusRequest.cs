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
    }
}
