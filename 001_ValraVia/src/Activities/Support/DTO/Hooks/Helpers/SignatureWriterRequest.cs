namespace ValraVia.Activities.Support.DTO.Hooks.Helpers
{
    /// <summary>
    /// Input of a signature writer.
    /// </summary>
    public class SignatureWriterRequest
    {
    }
}
