/*
 * Gift redeem validation whose Execute only defers to GiftValidationActivity.Execute, which
 * returns true. The constructor does no setup.
 */
namespace ValraVia.Activities.Eft.Requests.Validations
{
    using System.Runtime.CompilerServices;
    using ValraVia.Activities.Support.DTO.Eft;

    public class GiftRedeemValidationActivity : GiftValidationActivity
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Execute()
        {
            return base.Execute();
        }

        public GiftRedeemValidationActivity()
        {
        }
    }
}
