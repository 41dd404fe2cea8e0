/*
 * Abstract base for the gift validations. Its virtual Execute returns true, and the redeem and
 * return subclasses override it only to call back here.
 */
namespace ValraVia.Activities.Eft.Requests.Validations
{
    using System.Runtime.CompilerServices;
    using ValraVia.Activities.Support;
    using ValraVia.Activities.Support.DTO.Eft;
    using ValraVia.Data.Enums;

    public abstract class GiftValidationActivity : IEftRequestValidationActivity
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool Execute()
        {
            return true;
        }

        public EftRequestValidation EftValidationActivityRequest { get; set; }
    }
}
