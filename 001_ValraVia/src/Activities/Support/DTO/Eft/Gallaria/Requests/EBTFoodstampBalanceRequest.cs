/*
 * Pins the card type and transaction code of the base EBT request for a food-stamp balance
 * inquiry. Both getters return constants, and anything assigned is dropped.
 */
using System.Xml.Serialization;

namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests
{
    /// <summary>
    /// Food-stamp balance inquiry; CardType and TranCode are fixed.
    /// </summary>
    public class EBTFoodstampBalanceRequest : EBTBaseRequest
    {
        [XmlElement("CardType")]
        public override string CardType
        {
            get { return "EBTFS"; }
            // The empty setter is needed because XmlSerializer writes only properties that have a
            // public setter.
            set { }
        }

        [XmlElement("TranCode")]
        public override string TransactionCode
        {
            get { return "EMVBalance"; }
            set { }
        }
    }
}
