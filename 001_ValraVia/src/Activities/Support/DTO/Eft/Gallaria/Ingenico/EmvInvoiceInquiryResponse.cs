namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Ingenico
{
    /// <summary>
    /// Response to an EMV invoice inquiry; carries the card id of the stored card.
    /// </summary>
    public class EmvInvoiceInquiryResponse : ResponseMessage
    {
        public string CardId { get; set; }
    }
}
