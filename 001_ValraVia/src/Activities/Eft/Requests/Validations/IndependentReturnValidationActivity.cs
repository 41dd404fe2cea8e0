/*
 * Validation that the factory builds for independent returns. Execute returns true without
 * inspecting the request.
 */
namespace ValraVia.Activities.Eft.Requests.Validations
{
    using System;
    using System.Runtime.CompilerServices;
    using ValraVia.Activities.Support;
    using ValraVia.Activities.Support.DTO.Eft;
    using ValraVia.Data.Enums;
    using ValraVia.Data.Extensions;
    using ValraVia.Resources;

    public class IndependentReturnValidationActivity : IEftRequestValidationActivity
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Execute()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ThrowInvalidReturnException(string transactionIdentifier, string description)
        {
            // Throws a plain Exception whose message is the description. The transaction
            // identifier is not put into it.
            throw new Exception(description);
        }

        public EftRequestValidation EftValidationActivityRequest { get; set; }
    }
}
