/*
 * Credit return keyed on a record number, with TranCode fixed to EMVReturnByRecordNo; RecordNo and
 * all other elements come from the base class.
 */
using System.Xml.Serialization;

namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests {
    public class CreditReturnByRecordNumberRequest : CreditBaseRequest {
        [XmlElement("TranCode")]
        public override string TransactionCode
        {
            get { return "EMVReturnByRecordNo"; }
            set { }
        }
    }
}
