/*
 * Validation that EftValidationActivityFactory builds for dependent returns. Execute passes each
 * request by returning true. A private helper checks a tender entry against the configured managed
 * tenders and the request identifier, and another raises an exception from a description.
 */
namespace ValraVia.Activities.Eft.Requests.Validations
{
    using System;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using RetailHero.POS.Core.Shared.Contracts.Models;
    using ValraVia.Activities.Support;
    using ValraVia.Activities.Support.DTO.Configuration;
    using ValraVia.Activities.Support.DTO.Eft;
    using ValraVia.Data.Enums;
    using ValraVia.Data.Extensions;
    using ValraVia.Resources;

    public class DependentReturnValidationActivity
        : IEftRequestValidationActivity
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Execute()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ThrowInvalidReturnException(string transactionIdentifier, string description)
        {
            // The description alone becomes the exception message.
            throw new Exception(description);
        }

        /// <summary>
        /// Example: a generic Visa tender whose request identifier contains VISA gives true. The
        /// same tender with an identifier containing only MC gives false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ValidTender(ITenderEntry tenderEntry)
        {
            // Takes the first configured managed tender whose function code matches the entry's
            // TenderFunctionCode.
            var tender = TenderDataConfigurationAccessor.Current
                .GetManagedTenderData()
                .FirstOrDefault(ct => ct.MatchesFunctionCode(tenderEntry.TenderFunctionCode));

            // Only tenders that return EFT results as multiple requests go on to the network
            // check. All others give false.
            if (!tender.IsEftResultAsMultipleRequests())
                return false;

            // Match a network with the request ID
            return
                (tender.IsGenericVisa() && EftValidationActivityRequest.EftRequest.RequestIdentifier.Contains("VISA")) ||
                (tender.IsGenericMastercard() && EftValidationActivityRequest.EftRequest.RequestIdentifier.Contains("MC")) ||
                (tender.IsGenericAmex() && EftValidationActivityRequest.EftRequest.RequestIdentifier.Contains("AMEX"));
        }

        public EftRequestValidation EftValidationActivityRequest { get; set; }
    }
}
