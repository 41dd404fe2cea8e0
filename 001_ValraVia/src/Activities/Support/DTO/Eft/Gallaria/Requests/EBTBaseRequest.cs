using System.Xml.Serialization;

namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests
{
    /// <summary>
    /// Base for EBT requests; each request type fixes its card type and TranCode.
    /// </summary>
    public abstract class EBTBaseRequest
    {
        [XmlElement("CardType")]
        public abstract string CardType { get; set; }

        [XmlElement("TranCode")]
        public abstract string TransactionCode { get; set; }
    }
}
