namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Responses
{
    /// <summary>
    /// Card input and receipt detail of a response; the card fields are cleared after use.
    /// </summary>
    public class GallariaInputData
    {
        /// <summary>The receipt lines as bytes, or null when the reply has none.</summary>
        public byte[] RawDetailAsArray { get; set; }

        public string BatchNo { get; set; }

        public string Pin { get; set; }

        public string SureSwipeTrackData { get; set; }

        public string EncryptedTrackData { get; set; }

        public string TrackData { get; set; }

        public string EncryptedPin { get; set; }
    }
}
