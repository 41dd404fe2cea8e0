namespace ValraVia.Activities.Support.DTO.Eft
{
    /// <summary>
    /// The request a validation activity checks.
    /// </summary>
    public class EftRequestValidation
    {
        public EftRequest EftRequest { get; set; }
    }
}
