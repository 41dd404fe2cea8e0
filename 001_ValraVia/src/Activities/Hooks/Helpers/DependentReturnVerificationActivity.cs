using System.Linq;

namespace ValraVia.Activities.Hooks.Helpers
{
    /// <summary>
    /// Rebuilds the EFT request list with dependent voids for requests using processing code "1" or
    /// "4".
    /// </summary>
    public class DependentReturnVerificationActivity : Support.IResultActivity<bool>
    {
        public System.Collections.Generic.LinkedList<Support.DTO.Eft.EftRequest> EftRequests;
        public RetailHero.POS.Core.Shared.Contracts.Models.ITransaction Transaction { get; set; }


        public bool Execute()
        {
            foreach (Support.DTO.Eft.EftRequest e in EftRequests.Where(_ => _.ProcessingCode == "1" || _.ProcessingCode == "4"))
            {
                // The value of the first tender entry whose value equals the request amount, the
                // one whose card is taken below, so two such entries are not added up. This gives 0
                // when none match.
                decimal tenderAmount = Transaction.TenderEntries.Where(_ => _.Value == e.Amount).Select(_ => _.Value).FirstOrDefault().GetValueOrDefault();
                string cardPan = Transaction.TenderEntries.Where(_ => _.Value == e.Amount).Select(_ => _.EftCardPan).FirstOrDefault();

                // The amount is negated, so 25.00 is sent as -25.00. The list is replaced on each
                // pass, and later passes work on the rebuilt list.
                EftRequests = new System.Collections.Generic.LinkedList<Support.DTO.Eft.EftRequest>(Support.PIN.IpPinpadHelper.DependentVoidEftRequests(EftRequests.ToList(), tenderAmount * -1, cardPan));
            }
            // Always reports success.
            return true;
        }

        private void SetError(string error)
        {
            Transaction.Properties[Support.PropertyCodes.ValidationError] = error;
        }
    }
}
