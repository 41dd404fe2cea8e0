namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests
{
    /// <summary>
    /// Card data taken from a stored record number instead of a card read.
    /// </summary>
    public class StoredCardRequest
    {
        public StoredCardRequest(string recordNumber)
        {
            RecordNumber = recordNumber;
        }

        public string RecordNumber { get; private set; }

        /// <summary>Where the card data come from.</summary>
        public string CardDataSource => "RecordNo";
    }
}
