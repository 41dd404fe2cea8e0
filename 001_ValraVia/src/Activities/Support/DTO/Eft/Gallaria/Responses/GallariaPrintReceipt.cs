namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Responses
{
    /// <summary>
    /// The receipt part of a response.
    /// </summary>
    public class GallariaPrintReceipt
    {
        /// <summary>True when the reply carried receipt lines.</summary>
        public bool IsValidResponseMessage { get; set; }
    }
}
