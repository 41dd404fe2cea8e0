namespace ValraVia.Activities.Support.DTO.Eft.Helpers
{
    /// <summary>
    /// The card-on-file choice made before a payment; the record number of the chosen card.
    /// </summary>
    public class CardOnFileSelectionResult
    {
        public string RecordNumber { get; set; }
    }
}
