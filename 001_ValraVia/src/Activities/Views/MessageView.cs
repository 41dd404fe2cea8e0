using System.Windows;

namespace ValraVia.Activities.Views
{
    /// <summary>
    /// The content of a message shown to the cashier: header, body areas and buttons.
    /// </summary>
    public class MessageView
    {
        public string MessageHeader { get; set; }

        public Visibility AreaHeaderVisibility { get; set; }

        public Visibility BodyVisibility { get; set; }

        public MessageType MessageType { get; set; }

        public string PrimaryButtonText { get; set; }

        public bool ShowPrimaryButton { get; set; }

        public bool ShowSecondaryButton { get; set; }
    }
}
