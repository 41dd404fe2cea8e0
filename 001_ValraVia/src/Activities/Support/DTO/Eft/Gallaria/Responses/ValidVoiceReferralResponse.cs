namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Responses
{
    /// <summary>
    /// The result of a voice authorization asked for by the host.
    /// </summary>
    public class ValidVoiceReferralResponse
    {
        /// <summary>The acquirer reference the voice authorization refers to.</summary>
        public string AcqRefData { get; set; }
    }
}
