/*
 * Request builder for a card read that carries a display message and a reader type. It inherits
 * Execute from RequestBuilderActivity, which returns null.
 */
using System.Runtime.CompilerServices;
using ValraVia.Activities.Support;
using ValraVia.Activities.Support.Enums.DeviceInteraction;

namespace ValraVia.Activities.DeviceInteraction.Ingenico.Requests
{
    public class CardReadRequestBuilderActivity : RequestBuilderActivity
    {
        private string displayMessage;
        private IngenicoCardReaderType cardReaderType;

        public string DisplayMessage
        {
            get { return displayMessage; }
            set { displayMessage = value; }
        }

        public IngenicoCardReaderType CardReaderType
        {
            get
            {
                // The stored field goes to GetProperty together with a lambda that yields
                // BleuDeviceWithCardReaderStripeEmvCtls.
                return this.GetProperty(cardReaderType, () => IngenicoCardReaderType.BleuDeviceWithCardReaderStripeEmvCtls);
            }
            set { cardReaderType = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeCommandParts()
        {
        }
    }
}
