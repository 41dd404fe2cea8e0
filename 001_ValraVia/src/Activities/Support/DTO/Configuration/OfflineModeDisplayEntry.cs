namespace ValraVia.Activities.Support.DTO.Configuration
{
    /// <summary>
    /// An offline mode entry as listed in the processing console. ProcessingStatus is blank while
    /// pending, "8" once sent and "d" when it failed.
    /// </summary>
    public class OfflineModeDisplayEntry
    {
        public string InvoiceNumber { get; set; }

        public string ProcessingStatus { get; set; }

        public string ErrorMessage { get; set; }
    }
}
