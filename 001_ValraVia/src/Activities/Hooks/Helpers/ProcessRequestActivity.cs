/*
 * Repeatedly prepares and sends EFT requests until one of them has a successful response or none
 * is ready to send. Each pass formats the unsent, unsuccessful requests per payment processor,
 * then sends the ready ones in a fixed order and replaces the list with what the sender returns.
 * The validation error on the transaction is cleared afterwards. If an exception is raised, the
 * validation error is not cleared; the exception text is written into the first request, which is
 * marked unsuccessful, and the exception is logged.
 */
using System.Collections.Generic;
using System.Linq;
using ValraVia.Activities.Support.DTO.Eft;

namespace ValraVia.Activities.Hooks.Helpers
{
    public class ProcessRequestActivity : Support.IResultActivity<EftHandlerResult>
    {
        private LinkedList<EftRequest> eftRequests;
        public LinkedList<EftRequest> EftRequests { get { return eftRequests; } set { eftRequests = value; } }
        public   bool HasValidationErrors { get; set; }
        public RetailHero.POS.Core.Shared.Contracts.Models.ITransaction Transaction { get; set; }
        public LinkedList<RetailHero.POS.Core.Shared.Contracts.Models.ITenderEntry> TenderEntryCollection { get; set; }

        public EftHandlerResult Execute()
        {
            try
            {
                if (!HasValidationErrors)
                {
                    while (!EftRequests.HasAnySuccessfulResponse())
                    {
                        var processors = EftRequests.Where(_ => _.Success == false && _.ReadyForSend == false).Select(_ => _.PaymentProcessor).Distinct();
                        if (processors.Any())
                            foreach (string processor in processors)
                                Support.PIN.IpPinpadHelper.FormatV5ForHost(processor, ref eftRequests);
                        // Processor, processing code, debit network and sequence set the send
                        // order.
                        var requests = EftRequests.Where(_ => _.ReadyForSend)
                                        .OrderBy(_ => _.PaymentProcessor)
                                        .ThenBy(_ => _.ProcessingCode)
                                        .ThenBy(_ => _.DebitNetwork)
                                        .ThenBy(_ => _.Sequence);

                        // With nothing ready, the loop stops even though no response has
                        // succeeded.
                        if (!requests.Any())
                            break;
                        else
                        {
                            EftRequests = new LinkedList<EftRequest>(Support.PIN.IpPinpadHelper.SendRequests(EftRequests.ToList(), requests.ToList()));

                        }
                    }
                }
                // This line is also reached when HasValidationErrors skipped sending.
                Transaction.Properties[Support.PropertyCodes.ValidationError] = null;
            }
            catch (System.Exception e)
            {
                EftRequests.FirstOrDefault().Response = e.ToString();
                EftRequests.FirstOrDefault().Success = false;
                Support.Log.Error(e.ToString());
            }
            return new EftHandlerResult() { EftRequests = EftRequests };
        }
        bool IsTestMode()
        {
            // Returns true when any command-line argument contains "/p:testMode=true".
            string[] parms = System.Environment.GetCommandLineArgs().ToArray().ToList().Where(str => str.IndexOf(@"/p:testMode=true") != -1).ToArray();
            return parms.Length >= 1;
        }
    }
}
