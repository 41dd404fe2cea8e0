namespace ValraVia.Activities.Support.DTO.Hooks.Helpers
{
    /// <summary>
    /// Where a signature writer saved the signature.
    /// </summary>
    public class SignatureWriterResult
    {
        public string SignaturePath { get; set; }
    }
}
