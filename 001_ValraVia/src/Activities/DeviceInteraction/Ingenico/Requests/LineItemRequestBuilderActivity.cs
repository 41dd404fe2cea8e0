/*
 * Request builder for a line item whose constructor accepts a line item text and a line number.
 */
using System.Runtime.CompilerServices;
using ValraVia.Activities.Support;

namespace ValraVia.Activities.DeviceInteraction.Ingenico.Requests
{
    public class LineItemRequestBuilderActivity : RequestBuilderActivity
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LineItemRequestBuilderActivity(string lineItem, string lineNumber)
        {
        }
    }
}
