namespace ValraVia.Activities.Support.DTO.Eft
{
    /// <summary>
    /// Result of an EFT activity (offline mode store, recall and resend).
    /// </summary>
    public class EftResult
    {
    }
}
