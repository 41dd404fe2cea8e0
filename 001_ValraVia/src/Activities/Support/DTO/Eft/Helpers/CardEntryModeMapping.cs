namespace ValraVia.Activities.Support.DTO.Eft.Helpers
{
    /// <summary>
    /// Maps the device's entry method to the EPayment record's entry type.
    /// </summary>
    public static class CardEntryModeMapping
    {
        public static string ConvertPdcCardEntryMode(string entryMode)
        {
            switch ((entryMode ?? string.Empty).ToUpperInvariant())
            {
                case "CHIP": return "Chip";
                case "SWIPED": return "Swiped";
                case "KEYED": return "Keyed";
                case "CONTACTLESS": return "Contactless";
                default: return "Unknown";
            }
        }
    }
}
