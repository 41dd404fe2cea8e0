namespace ValraVia.Activities.Support.DTO.Eft
{
    /// <summary>
    /// The view a request's input is taken in, with the host window it belongs to.
    /// </summary>
    public class InputView
    {
        public IMessageViewWindow AssociatedWindow { get; set; }
    }
}
