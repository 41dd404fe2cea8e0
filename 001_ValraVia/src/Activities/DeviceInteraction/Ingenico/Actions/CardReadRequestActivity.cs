using ValraVia.Activities.Support;
using ValraVia.Activities.Support.DTO.DeviceInteraction;
using ValraVia.Activities.Support.DTO.Eft;

namespace ValraVia.Activities.DeviceInteraction.Ingenico.Actions
{
    /// <summary>
    /// The CardReadRequest Activity
    /// </summary>
    public class CardReadRequestActivity : IResultActivity<IngenicoCardReadResponse>
    {
        /// <summary>
        /// Gets or sets the card read request builder.
        /// </summary>
        /// <value>
        /// The card read request builder.
        /// </value>
        public Requests.CardReadRequestBuilderActivity CardReadRequestBuilder { get; set; }

        /// <summary>
        /// Executes the activity.
        /// </summary>
        /// <returns>The IngenicoCardReadResponse</returns>
        public IngenicoCardReadResponse Execute()
        {
            // Callers receive the result of ProcessRequest unchanged and must allow for null.
            return this.ProcessRequest();
        }

        /// <summary>
        /// Processes the request.
        /// </summary>
        /// <returns></returns>
        private IngenicoCardReadResponse ProcessRequest()
        {
            // Execute passes this null straight to the caller.
            return null;
        }

        /// <summary>
        /// Manuals the input tip and signature.
        /// </summary>
        private void ManualInputTipAndSignature()
        {

        }
    }
}
