/*
 * Request builder for a display form message; it adds nothing to RequestBuilderActivity.
 */
using ValraVia.Activities.Support;

namespace ValraVia.Activities.DeviceInteraction.Ingenico.Requests
{
    public class DisplayFormMessageBuilderActivity : RequestBuilderActivity
    {
    }
}
