using ValraVia.Activities.Support.Enums.Views;

namespace ValraVia.Activities.Support.DTO.Eft
{
    /// <summary>
    /// A text shown in a message view, with the buttons it asks for.
    /// </summary>
    public class Message
    {
        public string Text { get; set; }

        public MessageViewButtons Style { get; set; }
    }
}
