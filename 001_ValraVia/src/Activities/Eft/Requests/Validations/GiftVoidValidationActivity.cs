/*
 * Gift void validation that inherits the base Execute, which returns true.
 */
namespace ValraVia.Activities.Eft.Requests.Validations
{
    public class GiftVoidValidationActivity : GiftValidationActivity
    {
    }
}
