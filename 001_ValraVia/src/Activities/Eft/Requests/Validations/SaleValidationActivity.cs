/*
 * Validation that the factory builds for both credit and debit payments. Execute returns true
 * without reading the request.
 */
namespace ValraVia.Activities.Eft.Requests.Validations
{
    using System.Runtime.CompilerServices;
    using ValraVia.Activities.Support;
    using ValraVia.Activities.Support.DTO.Configuration;
    using ValraVia.Activities.Support.DTO.Eft;
    using ValraVia.Resources;

    public class SaleValidationActivity : IEftRequestValidationActivity
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Execute()
        {
            return true;
        }

        public EftRequestValidation EftValidationActivityRequest { get; set; }

        /// <summary>
        /// Returns true for any tender, null included, because the argument is never read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsManagedManualPayment(Tender tender)
        {
            return true;
        }
    }
}
