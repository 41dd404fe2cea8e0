namespace ValraVia.Activities.Views
{
    /// <summary>
    /// Kind of message a message view shows.
    /// </summary>
    public enum MessageType
    {
        Information = 0,
        Success = 1
    }
}
