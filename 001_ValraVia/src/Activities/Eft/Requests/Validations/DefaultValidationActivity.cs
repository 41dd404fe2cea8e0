/*
 * Validation that the factory builds for PaymentType.Null requests. Its Execute accepts every
 * request.
 */
namespace ValraVia.Activities.Eft.Requests.Validations
{
    using System.Runtime.CompilerServices;
    using ValraVia.Activities.Support;
    using ValraVia.Activities.Support.DTO.Configuration;
    using ValraVia.Activities.Support.DTO.Eft;
    using ValraVia.Data.Enums;
    using ValraVia.Data.Extensions;

    public class DefaultValidationActivity : IEftRequestValidationActivity
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Execute()
        {
            // Returns true without reading EftValidationActivityRequest, so the result does not
            // depend on whether the property is set.
            return true;
        }

        public EftRequestValidation EftValidationActivityRequest { get; set; }
    }
}
