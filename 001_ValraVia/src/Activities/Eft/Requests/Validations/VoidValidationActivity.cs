/*
 * Validation that the factory builds for voids. Execute returns true.
 */
namespace ValraVia.Activities.Eft.Requests.Validations
{
    using System.Runtime.CompilerServices;
    using ValraVia.Activities.Support;
    using ValraVia.Activities.Support.DTO.Eft;
    using ValraVia.Data.Enums;
    using ValraVia.Data.RMS.Repositories;
    using ValraVia.Resources;

    public class VoidValidationActivity : IEftRequestValidationActivity
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Execute()
        {
            return true;
        }

        /// <summary>
        /// Execute reads neither this repository nor the request, so its result does not depend on
        /// whether either is set.
        /// </summary>
        public ITenderEntryRepository TenderEntryRepository { get; set; }

        public EftRequestValidation EftValidationActivityRequest { get; set; }
    }
}
