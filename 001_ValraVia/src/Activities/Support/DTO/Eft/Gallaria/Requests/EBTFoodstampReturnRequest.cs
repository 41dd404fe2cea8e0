/*
 * EBT food-stamp return whose CardType is fixed to EBTFS and TranCode to EMVReturn, both ignoring
 * assignment; all other elements come from EBTBaseRequest.
 */
using System.Xml.Serialization;

namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests {
    public class EBTFoodstampReturnRequest : EBTBaseRequest {
        [XmlElement("CardType")]
        public override string CardType
        {
            get { return "EBTFS"; }
            set { }
        }

        [XmlElement("TranCode")]
        public override string TransactionCode
        {
            get { return "EMVReturn"; }
            set { }
        }
    }
}
