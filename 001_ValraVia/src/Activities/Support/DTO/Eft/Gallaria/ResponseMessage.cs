namespace ValraVia.Activities.Support.DTO.Eft.Gallaria
{
    /// <summary>
    /// Base of the processor response messages.
    /// </summary>
    public class ResponseMessage
    {
        /// <summary>
        /// Record number (token) of the stored card.
        /// </summary>
        public string RecordNumber { get; set; }
    }
}
