namespace ValraVia.Activities.Support.DTO.Eft.Helpers
{
    /// <summary>
    /// Message for a payment that got no response because no card was read.
    /// </summary>
    public static class MissingCardResponseMessage
    {
        public static string GetTextForCardMissingInGallariaResponse()
        {
            return "No card was read; the payment was not processed.";
        }
    }
}
